using System;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using CSTCore.Logging;
using System.Text.RegularExpressions;

namespace CSTCore.Connections
{
    /// <summary>
    /// Wraps HttpWebRequest for form posts and page fetches. When built with a username and
    /// password, the same credentials are attached to every request.
    /// </summary>
    public class HttpConnection
    {
        public HttpConnection(int timeoutMs)
        {
            this.timeoutMs = timeoutMs;
            this.useBasicAuthentication = false;
        }

        public HttpConnection(int timeoutMs, string username, string password)
        {
            this.timeoutMs = timeoutMs;
            this.useBasicAuthentication = true;
            this.basicAuthenticationUsername = username;
            this.basicAuthenticationPassword = password;
        }

        /// <summary>
        /// Perform and HTTP Post using the supplied URL and specified data that consist of
        /// a set of name=value pairs separated by the ampersand (&)
        /// 
        /// For example, supply dataString="name1=value1&name2=value2&name3=value3"
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dataString"></param>
        public void Post(string url, string dataString)
        {
            Stream requestStream = null;
            HttpWebResponse response = null;
            StreamReader readStream = null;

            try
            {
                // Create the request object.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                // Set the Method property to POST to send a post request.
                request.Method = "POST";

                // Specify basic authentication is desired
                if (this.useBasicAuthentication)
                {
                    request.Credentials = new NetworkCredential(basicAuthenticationUsername, basicAuthenticationPassword);
                }

                // Set the ContentType property of the WebRequest.
                request.ContentLength = Encoding.UTF8.GetByteCount(dataString);
                request.ContentType = "application/x-www-form-urlencoded";

                // Get the request stream.
                requestStream = request.GetRequestStream();

                // Write data to the request stream.
                byte[] data = Encoding.UTF8.GetBytes(dataString);
                // ContentLength was set from the UTF-8 byte count, not the character count, so it
                // matches these bytes. For "a=é" that is 4 bytes, not 3.
                requestStream.Write(data, 0, data.Length);

                // Send Request to server and get response
                response = (HttpWebResponse)request.GetResponse();

                // Get the response stream
                Stream receiveStream = response.GetResponseStream();
                readStream = new StreamReader(receiveStream);

                // Extract the response
                readStream.ReadToEnd();

                // HttpWebRequest already throws for 4xx and 5xx codes, so this catches other
                // non-OK successes such as 201 or 204, which count as failures.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(String.Format(
                        "Response status code is not OK: {0}",
                        response.StatusCode));
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the status check above, reaches the caller as one
                // exception naming the URL, with the cause as its inner exception.
                throw new Exception(String.Format("Error posting data, URL = {0}", url), ex);
            }
            finally
            {
                if (requestStream != null)
                {
                    requestStream.Close();
                }

                if (readStream != null)
                {
                    readStream.Close();
                }

                if (response != null)
                {
                    response.Close();
                }
            }
        }

        /// <summary>
        /// Perform an HTTP Get using the supplied URL and return the response body.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="retry_count"></param>
        public string Get(string url, int retry_count = 1)
        {
            HttpWebResponse response = null;
            StreamReader readStream = null;

            try
            {
                // Create the request object.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                // Set the Method property to GET to send a get request.
                request.Method = "GET";

                // Specify basic authentication is desired
                if (this.useBasicAuthentication)
                {
                    request.Credentials = new NetworkCredential(basicAuthenticationUsername, basicAuthenticationPassword);
                }

                // Tries GetResponse up to retry_count times, pausing 10 seconds between attempts
                // and rethrowing the last failure. With retry_count 3 the waits add up to at most
                // 20 seconds. A retry_count of 0 or less makes no attempt here.
                int i = 0;
                for (i = 0; i < retry_count; i ++)
                {
                    try
                    {
                        response = (HttpWebResponse)request.GetResponse();
                        break;
                    }
                    catch
                    {
                        if (i == retry_count - 1)
                            throw;
                        Thread.Sleep(10000);
                        request = (HttpWebRequest)WebRequest.Create(url);
                        request.Method = "GET";
                        if (this.useBasicAuthentication)
                        {
                            request.Credentials = new NetworkCredential(basicAuthenticationUsername, basicAuthenticationPassword);
                        }
                    }
                }

                // Send Request to server and get response
                if (response == null)
                    response = (HttpWebResponse)request.GetResponse();

                // Get the response stream
                Stream receiveStream = response.GetResponseStream();
                readStream = new StreamReader(receiveStream);

                // Extract the response
                string responseData;
                responseData = readStream.ReadToEnd();

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(String.Format(
                        "Response status code is not OK: {0}",
                        response.StatusCode));
                }

                return responseData;
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Error getting data, URL = {0}", url), ex);
            }
            finally
            {
                if (readStream != null)
                {
                    readStream.Close();
                }

                if (response != null)
                {
                    response.Close();
                }
            }
        }

        /// <summary>
        /// Parse an HTTP response for the value that follows the expected output
        /// </summary>
        /// <param name="ResponseOutput">HTTP response string</param>
        /// <returns>the value found, or an empty string</returns>
        public static string ParseHttpResponse(string ResponseOutput, string expectedOutput, string OutputEnd = "")
        {
            string returnValue = "";
            // Both arguments are inserted as regex syntax without escaping, so characters like "."
            // or "(" act as pattern syntax. With Singleline, the leading greedy ".*" makes the
            // last occurrence of expectedOutput win. For example, "rate=300Mbps" with
            // expectedOutput "rate=" and OutputEnd "Mbps" captures "300".
            string patternStr = ".*" + expectedOutput + @"\s*(\S+)" + OutputEnd + @"\s*";
            Match match = Regex.Match(ResponseOutput, patternStr, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (match.Success)
            {
                returnValue = match.Groups[1].Value;
                Logger.EnqueueInfoText("Found Http Response," + expectedOutput + " " + returnValue);
            }
            else
            {
                // Group 1 needs at least one non-space character, so an empty result always means
                // no match.
                returnValue = "";
                Logger.EnqueueInfoText("Not Found Excepted Http Response.");
            }
            return returnValue;
        }

        private int timeoutMs;
        private bool useBasicAuthentication;
        private string basicAuthenticationUsername;
        private string basicAuthenticationPassword;
    }

}

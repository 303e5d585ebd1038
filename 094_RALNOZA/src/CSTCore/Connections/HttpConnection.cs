/*
 * Sends HTTP GET and POST requests through HttpWebRequest, optionally with basic-authentication
 * credentials chosen once by the constructor used, and wraps every failure in an exception that
 * names the URL. Get retries a failed request after a pause and returns the body. Post sends a
 * form-encoded body and discards the reply. Both reject any final status other than 200 OK.
 * ParseHttpResponse is a separate static helper that pulls the whitespace-free token following a
 * given label out of a response text.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System;

namespace CSTCore.Connections
{
    public class HttpConnection
    {
        private int timeoutMs; //timeout in milliseconds
        private bool useBasicAuthentication;
        private string basicAuthenticationUsername;
        private string basicAuthenticationPassword;

        /// <summary>
        /// Leaves the credentials unset, so requests go out without a NetworkCredential.
        /// </summary>
        public HttpConnection(int timeoutMs)
        {
            this.timeoutMs = timeoutMs;
            useBasicAuthentication = false;
        }

        /// <summary>
        /// Every later Get and Post attaches these as a NetworkCredential; they are stored as
        /// given, with no null check.
        /// </summary>
        public HttpConnection(int timeoutMs, string username, string password)
        {
            this.timeoutMs = timeoutMs;
            useBasicAuthentication = true;
            basicAuthenticationUsername = username;
            basicAuthenticationPassword = password;
        }

        /// <summary>
        /// Writes dataString as UTF-8 and reads the reply only to drain it. It returns nothing, so
        /// success means no exception. Any failure, including the status check below, reaches the
        /// caller wrapped in an exception naming the URL, with the cause as InnerException.
        /// </summary>
        public void Post(string url, string dataString)
        {
            Stream requestStream = null;
            HttpWebResponse response = null;
            StreamReader streamReader = null;
            try
            {
                //Initialize HttpWebRequest
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                if (useBasicAuthentication)
                {
                    request.Credentials = new NetworkCredential(basicAuthenticationUsername, basicAuthenticationPassword);
                }
                
                //Set the ContentType property of the WebRequest
                request.ContentLength = dataString.Length;
                request.ContentType = "application/x-www-form-urlencoded";

                // Get the request stream and add data to it
                requestStream = request.GetRequestStream();
                byte[] dataBytes = Encoding.UTF8.GetBytes(dataString);
                requestStream.Write(dataBytes, 0, dataBytes.Length);

                //Get the response
                response = (HttpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                streamReader = new StreamReader(responseStream);
                // The body is read and discarded; only the status code decides the outcome.
                streamReader.ReadToEnd();

                //Make sure response status code is 200/OK
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(String.Format("Response status code is not OK: {0}", response.StatusCode));
                }
            }

            catch (Exception e)
            {
                throw new Exception(String.Format("Error posting data, URL = {0}", url), e);
            }

            finally
            {
                // Each stream is checked for null because the failure may come before it is
                // assigned; closing in finally releases them whether the request succeeds or
                // throws.
                if (requestStream != null) requestStream.Close();
                if (streamReader != null) streamReader.Close();
                if (response != null) response.Close();
            }
        }


        /// <summary>
        /// Returns the response body as a string. retry_count is the number of attempts made in the
        /// loop, and each failed attempt waits 10 seconds before a fresh request is built. Example:
        /// with retry_count 2 and a host that never answers, two attempts and two 10-second pauses
        /// happen before the final send below. A value of 0 or less skips the loop, so the request
        /// is sent once.
        /// </summary>
        public string Get(string url, int retry_count = 1)
        {
            var response = default(HttpWebResponse);
            var responseStream = default(StreamReader);

            try
            {
                //Initialize HttpWebRequest
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                if (useBasicAuthentication)
                {
                    request.Credentials = new NetworkCredential(basicAuthenticationUsername, basicAuthenticationPassword);
                }
                    
                //Get the response
                for (var retry_trial = 0; retry_trial < retry_count; retry_trial++) {
                    try {
                        response = (HttpWebResponse) request.GetResponse();
                        break;
                    } catch {
                        if (retry_trial == retry_count) {
                            throw;
                        }
                        // The pause follows every failed attempt in the loop, the last one
                        // included.
                        System.Threading.Thread.Sleep(10000);
                        request = (HttpWebRequest)WebRequest.Create(url);
                        request.Method = "GET";
                        if (useBasicAuthentication)
                        {
                            request.Credentials = new NetworkCredential(basicAuthenticationUsername, basicAuthenticationPassword);
                        }
                    }
                }
                // Each retry sends a new request. Without a response from the loop the request is
                // sent once more here, and an error here is not retried.
                if (response == null)
                    response = (HttpWebResponse) request.GetResponse();
                var responseStream1 = response.GetResponseStream();
                responseStream = new StreamReader(responseStream1);
                var responseString = responseStream.ReadToEnd();

                //Make sure response status code is 200/OK
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(String.Format("Response status code is not OK: {0}", response.StatusCode));
                }

                return responseString;

            }

            catch (Exception e)
            {
                // Wraps every error, including the non-200 exception above, so callers see the URL
                // and find the cause in InnerException.
                throw new Exception(String.Format("Error getting data, URL = {0}", url), e);
            }

            finally
            {
                if (responseStream != null) responseStream.Close();
                if (response != null) response.Close();
            }

        }



        /// <summary>
        /// Builds a case-insensitive regex from expectedOutput, a capture of the next run of
        /// non-space characters, and OutputEnd, and returns that capture or an empty string. Both
        /// arguments are used as pattern text, so regex metacharacters in them keep their regex
        /// meaning.
        /// </summary>
        public static string ParseHttpResponse(string ResponseOutput, string expectedOutput, string OutputEnd = "")
        {
            //this method uses spaces as delimiters as default, but the OutputEnd parameter can be modified w/a different delimiter 

            string expectedOutputValue = "";
            Match m;
            // Singleline lets .* cross line breaks, and because it is greedy the last occurrence
            // of expectedOutput wins: for 'A: 1 A: 2' and 'A:' the result is '2'. With OutputEnd
            // ',' and 'Mode: 42, x', the greedy \S+ first takes '42,', then backs off so the ','
            // can match, giving '42'.
            m = Regex.Match(ResponseOutput, @".*" + expectedOutput + @"\s*(\S+)" + OutputEnd + @"\s*", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success)
            {
                expectedOutputValue = m.Groups[1].Value;
            }
            else
            {
                expectedOutputValue = "";
            }

            return expectedOutputValue;

        }

    }
}

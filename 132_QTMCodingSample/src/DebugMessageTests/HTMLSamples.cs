/*
 * Declares one test that passes its url parameter, which defaults to an example web address, to
 * DebugMessage.HTMLWindowNavigate and returns true unless that call throws.
 */
using RALNOZA.QTMDotNetKernelInterface;
        namespace DebugMessageTests
        {
            [QTMTestClass]
            class HTMLSamples
            {
                [QTMParameter(ArgumentName="url",DefaultValue="http://www.vendor.example/")]
                public bool ShowHtmlWindow(string url)
                {
                    DebugMessage.HTMLWindowNavigate(url);
                    return true;
                }
               

            }
        }

/*
 * Wraps the blocking HTTP calls the models make to the Talritec web service. Each request method
 * reads the base URL and the current User from the AppConfig singleton, calls base + "/api/" +
 * parameter, and adds a Basic Authorization header when a User is set. It then blocks on the
 * request through Task.Result. A non-success status becomes an exception carrying the status code
 * and reason phrase, so any task these methods return has already finished with a 2xx response.
 * ValidateUrl is the one method here that writes back to AppConfig.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text;

namespace VeldeRo.Models
{
    public static class TalritecAPIHelper
    {
        #region --- METHODS ---

        /// <summary>
        /// Probes the configured base URL with a GET and saves the probed form back to AppConfig on
        /// a success status. An empty URL throws before any request is made.
        /// </summary>
        public static void ValidateUrl()
        {
            HttpClient httpClient = new HttpClient();
            httpClient.MaxResponseContentBufferSize = 256000;

            string talritecAPIBaseUrl = AppConfig.GetInstance().TalritecAPIBaseUrl;

            if (talritecAPIBaseUrl == "")
            {
                throw new Exception("Talritec API web service URL not configured.");
            }

            string parseTalritecUrl = talritecAPIBaseUrl.ToLower();
            // updateUrl is the value that gets probed and saved. parseTalritecUrl is only a
            // lower-cased copy for the scheme test, so the stored URL keeps its original case.
            string updateUrl = talritecAPIBaseUrl;

            //try to connect to it first
            if (!parseTalritecUrl.StartsWith("https://") && !parseTalritecUrl.StartsWith("http://"))
            {
                updateUrl = "https://" + talritecAPIBaseUrl;
            }

            Uri uri = new Uri(
                string.Format(updateUrl, string.Empty)
            );

            var taskResult = httpClient.GetAsync(uri);

            try
            {
                // Reading Result blocks until the response arrives, and a failure to connect
                // surfaces here as an exception. A non-success status just leaves the stored URL
                // unchanged.
                if (taskResult.Result.IsSuccessStatusCode)
                {
                    AppConfig.GetInstance().TalritecAPIBaseUrl = updateUrl;
                }
            }
            catch (Exception)
            {

                if (!parseTalritecUrl.StartsWith("https://") && !parseTalritecUrl.StartsWith("http://"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Sends content as a POST body to base + "/api/" + apiParameter. When format is given, it
        /// becomes the body's media type.
        /// </summary>
        public static Task<HttpResponseMessage> PostApi(string apiParameter, string content, string format = "")
        {
            HttpClient httpClient = new HttpClient();
            httpClient.MaxResponseContentBufferSize = 256000;


            Uri uri = new Uri(
                string.Format(AppConfig.GetInstance().TalritecAPIBaseUrl + "/api/" + apiParameter, string.Empty)
            );

            User user = AppConfig.GetInstance().User;


            if (user != null)
            {
                //establish credentails via headers
                string credentials = user.UserName + ":" + user.Password;
                // The header value is Basic followed by Base64 of the UTF-8 text
                // "UserName:Password". With no User set, the request goes out with no
                // Authorization header.
                httpClient.DefaultRequestHeaders.Add("Authorization", "Basic " + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(credentials)));

            }

            HttpContent httpContent;
            
            if (format != "")
            {
                httpContent = new StringContent(content, Encoding.UTF8, format);
            }
            else
            {
                // With no format, StringContent sends the body as text/plain in UTF-8.
                httpContent = new StringContent(content);
            }
            var taskResult = httpClient.PostAsync(uri, httpContent);

            if (taskResult.Result.IsSuccessStatusCode)
            {
                return taskResult;
            }

            throw new Exception("TalritecAPI error - " + taskResult.Result.StatusCode + ":" + taskResult.Result.ReasonPhrase);

        }

        /// <summary>
        /// Follows the same flow as PostApi but issues a PUT, and throws first if the base URL is
        /// empty.
        /// </summary>
        public static Task<HttpResponseMessage> PutApi(string apiParameter, string content, string format = "")
        {
            HttpClient httpClient = new HttpClient();
            httpClient.MaxResponseContentBufferSize = 256000;

            string talritecAPIBaseUrl = AppConfig.GetInstance().TalritecAPIBaseUrl;

            if(talritecAPIBaseUrl == "")
            {
                throw new Exception("Talritec API web service URL not configured.");
            }


            Uri uri = new Uri(
                string.Format(talritecAPIBaseUrl + "/api/" + apiParameter, string.Empty)
            );

            User user = AppConfig.GetInstance().User;


            if (user != null)
            {
                //establish credentails via headers
                string credentials = user.UserName + ":" + user.Password;
                httpClient.DefaultRequestHeaders.Add("Authorization", "Basic " + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(credentials)));

            }



            HttpContent httpContent;

            if (format != "")
            {
                httpContent = new StringContent(content, Encoding.UTF8, format);
            }
            else
            {
                httpContent = new StringContent(content);
            }
            var taskResult = httpClient.PutAsync(uri, httpContent);

            if (taskResult.Result.IsSuccessStatusCode)
            {
                return taskResult;
            }

            throw new Exception("TalritecAPI error - " + taskResult.Result.StatusCode + ":" + taskResult.Result.ReasonPhrase);
        }
        /// <summary>
        /// GET counterpart used by all the model loaders. When format is given, it goes into the
        /// Accept header, and no body is sent.
        /// </summary>
        public static Task<HttpResponseMessage> GetApiResponse(string apiParameter, string format = "")
        {
            HttpClient httpClient = new HttpClient();
            httpClient.MaxResponseContentBufferSize = 256000;
            

            if (format != "")
            {
                httpClient.DefaultRequestHeaders.Add("accept", format);
            }

            string talritecAPIBaseUrl = AppConfig.GetInstance().TalritecAPIBaseUrl;

            if (talritecAPIBaseUrl == "")
            {
                throw new Exception("Talritec API web service URL not configured.");
            }


            // For apiParameter "venue/5" the request goes to base + "/api/venue/5". Query strings
            // such as "venue?venuegroupid=3" pass through unchanged.
            Uri uri = new Uri(
                string.Format(talritecAPIBaseUrl+"/api/" + apiParameter, string.Empty)
            );

            User user = AppConfig.GetInstance().User;

            if (user != null)
            {
                //establish credentails via headers
                string credentials = user.UserName + ":" + user.Password;
                httpClient.DefaultRequestHeaders.Add("Authorization", "Basic " + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(credentials)));

            }

            var taskResult = httpClient.GetAsync(uri);

            if (taskResult.Result.IsSuccessStatusCode)
            {
                return taskResult;
            }

            // The message combines the status enum name and the server's reason phrase, for
            // example "TalritecAPI error - NotFound:Not Found".
            throw new Exception("TalritecAPI error - " + taskResult.Result.StatusCode + ":" + taskResult.Result.ReasonPhrase);
        }

        #endregion --- METHODS ---

    }
}

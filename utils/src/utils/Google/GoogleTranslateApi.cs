/*
 * Calls a web translation service over HTTP and unpacks its JSON reply. TranslateApi builds a GET
 * request from the text, language pair and key, and reads the whole body. It deserializes that
 * body with JavaScriptSerializer into a GoogleAjaxResponse wrapping a TranslationResponse. A
 * translated string is returned only when the wrapper, its data and the status inside are all
 * present and OK; otherwise the result is an empty string. The class also holds a name-to-code
 * table of languages and a lazily created shared instance.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Web;
using System.Web.Script.Serialization;
using System.Collections.Generic;

namespace utils.Google
{
    /// <summary>
    /// http://code.google.com/apis/ajaxlanguage/documentation/reference.html#_intro_fonje
    /// </summary>
    [DataContract()]
    public class GoogleAjaxResponse<T>
    {
        /// <summary>
        /// Holds the payload read from the reply; T is the service-specific result type, which
        /// TranslateText sets to TranslationResponse.
        /// </summary>
        [DataMember(Name = "responseData", Order = 0)]
        public T ResponseData { get; set; }
    }
}

namespace utils.Google.Translate
{
    [DataContract()]
    public class TranslationResponse
    {
        public TranslationResponse()
        {
            // Defaults the status to OK, so a reply whose data omits responseStatus still counts
            // as a success in TranslateText.
            ResponseStatus = HttpStatusCode.OK;
        }

        [DataMember(Name = "translatedText", Order = 0)]
        public string TranslatedText { get; set; }

        /// <summary>
        /// Typed as object so that whatever JSON value the service puts here deserializes without a
        /// fixed class.
        /// </summary>
        [DataMember(Name = "responseDetails", Order = 1)]
        public object ResponseDetails { get; set; }

        [DataMember(Name = "responseStatus", Order = 2)]
        public HttpStatusCode ResponseStatus { get; set; }
    }

    public class TranslateApi
    {
        #region Properties
        /// <summary>
        /// Maps a display name to a short language code. It is filled once in the constructor and
        /// can be read but not replaced from outside.
        /// </summary>
        public Dictionary<string, string> Languages
        { get; private set; }


        static TranslateApi _instance = null;

        /// <summary>
        /// Built on first read if nothing was assigned. The setter can swap in another instance, or
        /// null so that the next read builds a fresh one.
        /// </summary>
        public static TranslateApi Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TranslateApi();
                }

                return _instance;
            }
            set
            {
                _instance = value;
            }
        }
        #endregion

        /// <summary>
        /// One serializer per instance, reused by every TranslateText call.
        /// </summary>
        private JavaScriptSerializer _Serializer =
                        new JavaScriptSerializer();

        public TranslateApi()
        {
            Languages = new Dictionary<string, string>();
            Languages.Add("English", "en");
            Languages.Add("Afrikaans", "af");
            Languages.Add("Albanian", "sq");
            Languages.Add("Arabic", "ar");
            Languages.Add("Basque", "eu");
            Languages.Add("Belarusian", "be");
            Languages.Add("Bulgarian", "bg");
            Languages.Add("Catalan", "ca");
            Languages.Add("Chinese Simplified", "zh-CN");
            Languages.Add("Chinese Traditional", "zh-TW");
            Languages.Add("Croatian", "hr");
            Languages.Add("Czech", "cs");
            Languages.Add("Danish", "da");
            Languages.Add("Dutch", "nl");
            Languages.Add("Estonian", "et");
            Languages.Add("Filipino", "tl");
            Languages.Add("Finnish", "fi");
            Languages.Add("French", "fr");
            Languages.Add("Galician", "gl");
            Languages.Add("German", "de");
            Languages.Add("Greek", "el");
            Languages.Add("Haitian Creole", "ht");
            Languages.Add("Hebrew", "iw");
            Languages.Add("Hindi", "hi");
            Languages.Add("Hungarian", "hu");
            Languages.Add("Icelandic", "is");
            Languages.Add("Indonesian", "id");
            Languages.Add("Irish", "ga");
            Languages.Add("Italian", "it");
            Languages.Add("Japanese", "ja");
            Languages.Add("Latvian", "lv");
            Languages.Add("Lithuanian", "lt");
            Languages.Add("Macedonian", "mk");
            Languages.Add("Malay", "ms");
            Languages.Add("Maltese", "mt");
            Languages.Add("Norwegian", "no");
            Languages.Add("Persian", "fa");
            Languages.Add("Polish", "pl");
            Languages.Add("Portuguese", "pt");
            Languages.Add("Romanian", "ro");
            Languages.Add("Russian", "ru");
            Languages.Add("Serbian", "sr");
            Languages.Add("Slovak", "sk");
            Languages.Add("Slovenian", "sl");
            Languages.Add("Spanish", "es");
            Languages.Add("Swahili", "sw");
            Languages.Add("Swedish", "sv");
            Languages.Add("Thai", "th");
            Languages.Add("Turkish", "tr");
            Languages.Add("Ukrainian", "uk");
            Languages.Add("Vietnamese", "vi");
            Languages.Add("Welsh", "cy");
            Languages.Add("Yiddish", "yi");
        }

        public string TranslateText(string inputText, string sourceLanguage, string destinationLanguage, string referrer, string apiKey)
        {
            // The placeholders take, in order, the URL-encoded text, the lowercased source code,
            // the lowercased destination code and the key. For example, "a b", "EN" and "fr" give
            // q=a+b&langpair=en|fr. A null language code throws at ToLowerInvariant before any
            // request is sent.
            string uriTemplate = "http://ajax.googleapis.com/ajax/services/language/translate?v=1.0&q={0}&langpair={1}|{2}&key={3}";
            string uri = string.Format(uriTemplate, HttpUtility.UrlEncode(inputText), sourceLanguage.ToLowerInvariant(), destinationLanguage.ToLowerInvariant(), apiKey);
            string response = string.Empty;

            HttpWebRequest transRequest = (HttpWebRequest)WebRequest.Create(uri);
            transRequest.Referer = referrer;

            // GetResponse throws a WebException on an error status or a network failure, so those
            // cases leave this method as exceptions rather than as an empty result.
            using (HttpWebResponse transResponse = (HttpWebResponse)transRequest.GetResponse())
            {
                using (StreamReader reader = new StreamReader(transResponse.GetResponseStream()))
                {
                    response = reader.ReadToEnd();
                }
            }

            // Deserializes the entire body at once; a body that is not valid JSON throws here.
            GoogleAjaxResponse<TranslationResponse> googleResponse =
                _Serializer.Deserialize<GoogleAjaxResponse<TranslationResponse>>(response);

            // Each check guards the next dereference. Any failure, including a non-OK status
            // inside the data, yields an empty string, the same value an empty translation would
            // give.
            if (googleResponse != null
                && googleResponse.ResponseData != null
                && googleResponse.ResponseData.ResponseStatus == HttpStatusCode.OK)
            {
                return googleResponse.ResponseData.TranslatedText;
            }
            return string.Empty;
        }
    }
}

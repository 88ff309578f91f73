/*
 * Serializes any object to JSON with Json.NET and wraps it as UTF-8 application/json HTTP content
 * for request bodies.
 */
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;


namespace RiskApp.Core.Helpers
{
    public static class ObjectExtensions
    {
        public static StringContent AsStringContent(this object obj)
        {
            var json = JsonConvert.SerializeObject(obj);
            return new StringContent(json, Encoding.UTF8, "application/json");
        }
    }
}

/*
 * Infers an HTTP status from an HTML error page in three steps. It first looks for a three-digit
 * number opening the title, then for one opening an h1 to h3 header, then for keywords in the
 * title text. It returns null for blank input, a page without a title, or no match.
 */
using System.Text.RegularExpressions;
using System.Net;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services
{
    public static class HtmlHttpStatusHelper
    {

        public static HttpStatusCode? TryExtractStatusCode(string html)
        {
            if (string.IsNullOrWhiteSpace(html))
                return null;

            const RegexOptions options = RegexOptions.IgnoreCase;
            // Each match may run for one second; a slower match throws RegexMatchTimeoutException
            // instead of returning null.
            var timeout = System.TimeSpan.FromSeconds(1);

            // 1. Try to find a code in the format "404 Not Found"
            var regex404Title = Regex.Match(html, @"<title[^>]*>\s*(\d{3})[^<]*</title>", options, timeout);
            // Any three digits are cast, whether or not they form a defined code: '<title>404 Not
            // Found</title>' gives NotFound and '<title>999</title>' gives 999. Digits that come
            // later in the title, as in 'Error 404', do not match here.
            if (regex404Title.Success && int.TryParse(regex404Title.Groups[1].Value, out int code))
                return (HttpStatusCode)code;

            // 2. Or in an h1/h2 header
            var regexH1 = Regex.Match(html, @"<h[1-3][^>]*>\s*(\d{3})[^<]*</h[1-3]>", options, timeout);
            if (regexH1.Success && int.TryParse(regexH1.Groups[1].Value, out int codeH))
                return (HttpStatusCode)codeH;

            // 3. If the title contains a known keyword
            var titleMatch = Regex.Match(html, @"<title[^>]*>([^<]+)</title>", options, timeout);
            if (!titleMatch.Success)
                return null;

            string title = titleMatch.Groups[1].Value.ToLowerInvariant();

            // The checks run in order, so a title containing both 'not found' and 'server error'
            // gives NotFound, while 'Service Unavailable' gives ServiceUnavailable.
            if (title.Contains("not found")) return HttpStatusCode.NotFound;
            if (title.Contains("unauthorized") || title.Contains("access denied")) return HttpStatusCode.Unauthorized;
            if (title.Contains("forbidden")) return HttpStatusCode.Forbidden;
            if (title.Contains("server error")) return HttpStatusCode.InternalServerError;
            if (title.Contains("bad gateway")) return HttpStatusCode.BadGateway;
            if (title.Contains("unavailable")) return HttpStatusCode.ServiceUnavailable;

            return null; // Not found
        }
    }
}

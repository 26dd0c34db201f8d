/*
 * Makes a short fingerprint of a WKT shape string for tracing. It hashes the UTF-8 bytes with
 * SHA-256 and returns the first 16 uppercase hex characters (the first 8 bytes), or "none" for
 * blank input.
 */
using System;

namespace TORLATIX.ValvaRia.MQ.Helpers
{
    internal static class ShapeTraceFormatter
    {
        public static string GetHash(string shapeWkt)
        {
            if (string.IsNullOrWhiteSpace(shapeWkt))
            {
                return "none";
            }

            using var sha256 = System.Security.Cryptography.SHA256.Create();
            var bytes = System.Text.Encoding.UTF8.GetBytes(shapeWkt);
            var hash = sha256.ComputeHash(bytes);
            return BitConverter.ToString(hash).Replace("-", string.Empty).Substring(0, 16);
        }
    }
}

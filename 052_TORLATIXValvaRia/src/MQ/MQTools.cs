/*
 * Encodes an object as JSON, then as UTF-8 bytes, then as Base64 text; Deserialize undoes those
 * steps in reverse order.
 */
using System;
using System.Text;
using System.Text.Json;

namespace TORLATIX.ValvaRia.MQ
{
    public class MQTools
    {
        public static T Deserialize<T>(string message)
        {
            // Throws FormatException when the input is not valid Base64.
            var byteArray = Convert.FromBase64String(message);
            return JsonSerializer.Deserialize<T>(Encoding.UTF8.GetString(byteArray));
        }

        public static string Serialize<T>(T message)
        {
            var json = JsonSerializer.Serialize<T>(message);
            var byteArray = Encoding.UTF8.GetBytes(json);
            return Convert.ToBase64String(byteArray);
        }
    }
}

/*
 * SMTP settings for a company's outgoing mail, with defaults set in the constructor and empty
 * strings kept through model binding.
 */
using System.ComponentModel.DataAnnotations;

namespace Web.CommonModels.Models
{
    public class CompanySmtpSettingsModel
    {
        /// <summary>
        /// Defaults are sending off, SSL on, port 587 and empty strings rather than null, so
        /// readers can use the text fields without null checks.
        /// </summary>
        public CompanySmtpSettingsModel()
        {
            Enabled = false;
            EnableSsl = true;
            Port = 587;

            Host = string.Empty;
            Password = string.Empty;
            SenderDisplayText = string.Empty;
            SenderEmailAddress = string.Empty;
            Username = string.Empty;
        }

        public bool Enabled { get; set; }
        /// <summary>
        /// Stops MVC model binding from turning a posted empty field into null, which keeps the
        /// empty-string invariant the constructor sets up.
        /// </summary>
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string SenderDisplayText { get; set; }
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string SenderEmailAddress { get; set; }
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Host { get; set; }
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Username { get; set; }
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Password { get; set; }
        public int Port { get; set; }
        public bool EnableSsl { get; set; }
    }
}

/*
 * Sends one plain-text mail over SMTP and turns every failure, including a malformed address, into
 * a null return with the exception text in p_result.
 */
using System;
using System.Net;
using System.Net.Mail;

namespace Dorvotro
{
    public static class Mail
    {
        /// <summary>
        /// Sends one plain-text mail through the SMTP server the caller names. Returns "OK" when it
        /// was sent; otherwise returns null and p_result holds the error.
        /// </summary>
        public static string send_email(string p_smtp_servername, int p_smtp_serverport, string p_smtp_username, string p_smtp_password,
            string p_from_addr, string p_from_name, string p_address_to, string p_name_to, string p_address_replyto, string p_name_replyto,
            string p_address_cc, string p_name_cc, string p_subject, string p_body, out string p_result, object p_attachments)
        {
            p_result = null;
            try
            {
                // Both MailAddress objects are built inside the try, so a bad sender or recipient
                // address ends up in the catch. The using blocks dispose the message and the
                // client on every path, and a port of 0 or below falls back to 25.
                using (MailMessage message = new MailMessage(new MailAddress(p_from_addr, p_from_name), new MailAddress(p_address_to, p_name_to)))
                using (SmtpClient client = new SmtpClient(p_smtp_servername, p_smtp_serverport > 0 ? p_smtp_serverport : 25))
                {
                    // Reply-to and Cc are added only when their address is non-empty; the display
                    // names may be null.
                    if (!String.IsNullOrEmpty(p_address_replyto))
                        message.ReplyToList.Add(new MailAddress(p_address_replyto, p_name_replyto));
                    if (!String.IsNullOrEmpty(p_address_cc))
                        message.CC.Add(new MailAddress(p_address_cc, p_name_cc));
                    message.Subject = p_subject;
                    message.Body = p_body;
                    // Without a user name, no credentials are set on the client.
                    if (!String.IsNullOrEmpty(p_smtp_username))
                        client.Credentials = new NetworkCredential(p_smtp_username, p_smtp_password);
                    client.Send(message);
                }
                return "OK";
            }
            catch (Exception ex)
            {
                p_result = ex.Message;
                return null;
            }
        }
    }
}

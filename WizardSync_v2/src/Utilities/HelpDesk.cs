using System;
using System.IO;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace WizardSync_v2.Utilities
{
	/// <summary>
	/// Sends support tickets to the help-desk service (Properties.Settings.HelpDeskUrl): a
	/// multipart POST to HelpDeskUrl + "tickets" with the fields email, subject and body and, with
	/// an attachment, the file as "file". The service answers JSON with the ticket's "url". info is
	/// that address on success, the error text on failure.
	/// </summary>
	public static class HelpDesk
	{
		public static bool CreateTicket(string str_Email, string str_Subject, string str_Body, out string info)
		{
			return SendTicket(str_Email, str_Subject, str_Body, null, out info);
		}

		public static bool CreateTicketWithAttachment(string str_Email, string str_Subject, string str_Body, string str_File, out string info)
		{
			return SendTicket(str_Email, str_Subject, str_Body, str_File, out info);
		}

		private static bool SendTicket(string str_Email, string str_Subject, string str_Body, string str_File, out string info)
		{
			try
			{
				using (var client = new HttpClient())
				using (var form = new MultipartFormDataContent())
				{
					form.Add(new StringContent(str_Email), "email");
					form.Add(new StringContent(str_Subject), "subject");
					form.Add(new StringContent(str_Body), "body");
					if (str_File != null)
					{
						form.Add(new ByteArrayContent(File.ReadAllBytes(str_File)), "file", Path.GetFileName(str_File));
					}

					HttpResponseMessage response = client.PostAsync(Properties.Settings.Default.HelpDeskUrl + "tickets", form).Result;
					string str_Reply = response.Content.ReadAsStringAsync().Result;
					if (!response.IsSuccessStatusCode)
					{
						info = "The help desk refused the ticket: " + (int)response.StatusCode + " " + str_Reply;
						return false;
					}
					info = (string)JObject.Parse(str_Reply)["url"];
				}
				return true;
			}
			catch (Exception ex)
			{
				info = "The ticket could not be sent: " + (ex.InnerException ?? ex).Message;
				return false;
			}
		}
	}
}

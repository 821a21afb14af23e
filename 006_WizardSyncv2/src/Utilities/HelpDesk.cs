using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Newtonsoft.Json;

namespace WizardSync_v2.Utilities
{
	/// <summary>
	/// Sends support tickets to the help-desk service (Properties.Settings.HelpDeskUrl): a JSON
	/// POST to HelpDeskUrl + "tickets" with email, subject, body and, for an attachment, its file
	/// name and Base64 content. The service answers with the ticket's address. info is that
	/// address on success, the error text on failure.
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
				var ticket = new Dictionary<string, string>();
				ticket["email"] = str_Email;
				ticket["subject"] = str_Subject;
				ticket["body"] = str_Body;
				if (str_File != null)
				{
					ticket["attachmentname"] = Path.GetFileName(str_File);
					ticket["attachment"] = Convert.ToBase64String(File.ReadAllBytes(str_File));
				}

				using (var web = new WebClient())
				{
					web.Headers[HttpRequestHeader.ContentType] = "application/json";
					info = web.UploadString(Properties.Settings.Default.HelpDeskUrl + "tickets", "POST", JsonConvert.SerializeObject(ticket)).Replace("\"", "");
				}
				return true;
			}
			catch (Exception ex)
			{
				info = "The ticket could not be sent: " + ex.Message;
				return false;
			}
		}
	}
}

/*
 * A static class of read-only image properties, each returning Blank at a fixed size: 32, 48 or 64
 * pixels square, or 400 by 80 for about_header1. Nothing is cached, so every read of a property
 * makes a new Bitmap, which the caller then holds as its own disposable object. Two reads of the
 * same property therefore give two different instances, never one shared image.
 */
using System.Drawing;

namespace WizardSync_v2.Properties
{
	/// <summary>
	/// The program's images. The art is missing, so each one is a blank placeholder bitmap of
	/// the usual icon size, made on first use.
	/// </summary>
	public static class Resources
	{
		/// <summary>
		/// new Bitmap(width, height) makes a 32-bit ARGB image with nothing drawn in it, so every
		/// pixel is fully transparent.
		/// </summary>
		private static Bitmap Blank(int int_Width, int int_Height)
		{
			return new Bitmap(int_Width, int_Height);
		}

		/// <summary>
		/// The only non-square image, sized 400 by 80 for a banner area.
		/// </summary>
		public static Bitmap about_header1 { get { return Blank(400, 80); } }
		public static Bitmap check { get { return Blank(32, 32); } }
		public static Bitmap cloud_folder_computer { get { return Blank(48, 48); } }
		public static Bitmap cloud_folder_mini_t { get { return Blank(48, 48); } }
		public static Bitmap data_add { get { return Blank(32, 32); } }
		public static Bitmap data_delete { get { return Blank(32, 32); } }
		public static Bitmap delete { get { return Blank(32, 32); } }
		public static Bitmap delete2 { get { return Blank(32, 32); } }
		public static Bitmap down_plus1 { get { return Blank(32, 32); } }
		public static Bitmap dvd_drive { get { return Blank(48, 48); } }
		public static Bitmap earth_connection1 { get { return Blank(32, 32); } }
		public static Bitmap folder_document { get { return Blank(48, 48); } }
		public static Bitmap folder_movie { get { return Blank(48, 48); } }
		public static Bitmap folder_music { get { return Blank(48, 48); } }
		public static Bitmap folder_network { get { return Blank(48, 48); } }
		public static Bitmap folder_photo2 { get { return Blank(48, 48); } }
		public static Bitmap ftp_drive { get { return Blank(48, 48); } }
		public static Bitmap key1 { get { return Blank(32, 32); } }
		public static Bitmap loadinfo { get { return Blank(32, 32); } }
		/// <summary>
		/// One of the two 64-pixel images; the other is wizard_backupsync.
		/// </summary>
		public static Bitmap loading_big { get { return Blank(64, 64); } }
		public static Bitmap local_drive { get { return Blank(48, 48); } }
		public static Bitmap magic_wand2 { get { return Blank(32, 32); } }
		public static Bitmap magic_wand21 { get { return Blank(32, 32); } }
		public static Bitmap network_drive { get { return Blank(48, 48); } }
		public static Bitmap server_connection { get { return Blank(48, 48); } }
		public static Bitmap star_yellow { get { return Blank(32, 32); } }
		public static Bitmap star_yellow1 { get { return Blank(32, 32); } }
		public static Bitmap up_minus1 { get { return Blank(32, 32); } }
		public static Bitmap usb { get { return Blank(48, 48); } }
		public static Bitmap wizard_backupsync { get { return Blank(64, 64); } }
		public static Bitmap workstation1 { get { return Blank(48, 48); } }
	}
}

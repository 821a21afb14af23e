/*
 * Draws a square icon for a sync location at a chosen point, picking the image from substrings of
 * the location's type string. The last drawn square is kept for Bounds and GetRegion; before any
 * Draw they give a 16 by 16 square at the origin.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace WizardSync_v2.Objects
{
    public class SyncItemDrawing
    {
        private Point pt_Focus = new Point();
        public Point FocusPoint
        {
            get { return pt_Focus; }
            set { pt_Focus = value; }
        }

        private SyncHelper.SyncLocation obj_Item;
        public SyncHelper.SyncLocation BaseItem
        {
            get { return obj_Item; }
            set { obj_Item = value; }
        }

        private Rectangle rect_Bounds = new Rectangle(0,0,16,16);
        public Rectangle Bounds { get { return rect_Bounds; } }

        public SyncItemDrawing()
        {
        }

        public Region GetRegion()
        {
            return new Region(rect_Bounds);
        }

        public void Draw(Graphics gfx, int Width)
        {
            // Width sets both sides, so focus (10,20) with Width 32 gives a square spanning
            // (10,20) to (42,52).
            rect_Bounds = new Rectangle(pt_Focus.X, pt_Focus.Y, Width, Width);
            // BaseItem must be set before Draw because its Type is read here. The checks run in
            // order and the first match wins, so a type containing both "USB" and "Network" gets
            // the USB icon. A type matching none of them gets the local drive image.
            if (obj_Item.Type.Contains("USB"))
                gfx.DrawImage(Properties.Resources.usb, rect_Bounds);
            else if (obj_Item.Type.Contains("Network"))
                gfx.DrawImage(Properties.Resources.network_drive, rect_Bounds);
            else if (obj_Item.Type.Contains("DVD"))
                gfx.DrawImage(Properties.Resources.dvd_drive, rect_Bounds);
            else if (obj_Item.Type.Contains("FTP"))
                gfx.DrawImage(Properties.Resources.ftp_drive, rect_Bounds);
            else if (obj_Item.Type.Contains("eWindowsAzure") || obj_Item.Type.Contains("eAmazonS3"))
                gfx.DrawImage(Properties.Resources.cloud_folder_computer, rect_Bounds);
            else
                gfx.DrawImage(Properties.Resources.local_drive, rect_Bounds);
        }
    }
}

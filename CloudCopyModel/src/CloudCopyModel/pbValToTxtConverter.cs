/*
 * Formats a boxed double for a WPF binding as the digits before and after its decimal separator,
 * shown as "a / b" and followed by the parameter's text; null gives "0 / 0".
 */
using System;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Storage.Blob;
using System.Globalization;

namespace CloudCopyModel
{
    public class pbValToTxtConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object val,
                                Type targetType,
                                object parameter,
                                CultureInfo culture)
        {
            string pbRange = "0 / 0";
            if (null != val)
            {
                string[] parts = string.Format("{0}.{0}", ((System.Double)val).ToString()).Split(new char[] { ',', '.' });
                pbRange = parts[0] + " / " + parts[1];
            }
            return pbRange + " " + parameter.ToString();
        }


        public object ConvertBack(object val,
                                    Type targetType,
                                    object parameter,
                                    CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

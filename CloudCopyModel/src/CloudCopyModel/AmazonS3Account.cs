/*
 * Stores the display name and the access and secret key strings of an Amazon S3 account as freely
 * settable properties, without checking any value.
 */
using CloudCopyModel;
using utils;
using Amazon.S3.Transfer;
using Amazon.S3.Model;
using Microsoft.WindowsAzure.Storage.Blob;
using Amazon.S3;

namespace CloudCopyModel{
	public class AmazonS3Account:IAccount{
		private string m_displayName;
		public string DisplayName{
			get {
				return m_displayName;
			}
			set {
				m_displayName = value;
			}
		}
		private string m_accessKey;
		public string AccessKey{
			get {
				return m_accessKey;
			}
			set {
				m_accessKey = value;
			}
		}
		private string m_secretKey;
		public string SecretKey{
			get {
				return m_secretKey;
			}
			set {
				m_secretKey = value;
			}
		}
		/// <summary>
		/// Has no setter and is the same for every instance: always eAmazonS3.
		/// </summary>
		public EAccountType AccountType {
			get {
				return EAccountType.eAmazonS3;
			}
		}
	}
}

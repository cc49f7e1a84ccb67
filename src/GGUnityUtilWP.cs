/*
 * Gives platform helpers that mostly answer at once with fixed results. Facebook login and logout
 * call back right away through onComplete with IsConnected(), which returns false. File helpers
 * resolve every name under the static persistentDataPath root. The support menu hashes text and
 * forwards messages to a registered delegate. The purchase classes report listing and purchase
 * outcomes synchronously through their callbacks, using fixed success flags.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace GGUnityUtilWP
{
	public class GGFacebookUtil
	{
		public delegate void OnComplete(bool connected);
		public event OnComplete                 onComplete;

		public string                           AccessToken             {  get { return ""; } }
		/// <summary>
		/// Creates the shared instance on the first read; every later read returns that same
		/// object.
		/// </summary>
		public static GGFacebookUtil            instance
		{
			get
			{
				if (instance_ == null)
				{
					instance_ = new GGFacebookUtil();
				}
				return instance_;
			}
		}
		private static GGFacebookUtil           instance_;

		/// <summary>
		/// Handlers run synchronously before this returns, so subscribers must attach to onComplete
		/// before calling it.
		/// </summary>
		public void LoginAndContinue()
		{
			DoOnComplete();
		}

		public void LogoutAndContinue ()
		{
			DoOnComplete();
		}

		public bool IsConnected()
		{
			return false;
		}

		public void DoOnComplete()
		{
			// Passes IsConnected(), so handlers here always receive false.
			if (onComplete != null) onComplete(IsConnected());
		}
	}

	public class GGFileIOWP
	{
		/// <summary>
		/// Prefix for every path; FullPath joins it with "/", so a root of "data" and the name
		/// "a.txt" give "data/a.txt".
		/// </summary>
		public static string			persistentDataPath = "";

		protected static string         FullPath(string filename)
		{
			return persistentDataPath + "/" + filename;
		}

		public static void Write(string path, string text)
		{
			System.IO.File.WriteAllText(FullPath(path), text);
		}
		
		public static void Write(string path, byte[] bytes)
		{
			System.IO.File.WriteAllBytes(FullPath(path), bytes);
		}
		
		public static string ReadText(string path)
		{
			return System.IO.File.ReadAllText(FullPath(path));
		}
		
		public static byte[] Read(string path)
		{
			return System.IO.File.ReadAllBytes(FullPath(path));
		}

		public static bool FileExists(string path)
		{
			// A FileInfo can be built for a path that does not exist; Exists then reports false
			// instead of throwing.
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(FullPath(path));
			return fileInfo != null ? fileInfo.Exists : false;
		}
		
		public static DateTime LastWriteTimeUTC(string path)
		{
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(FullPath(path));
			return fileInfo != null ? fileInfo.LastWriteTimeUtc : DateTime.UtcNow;
		}
	}
	
	public class GGSupportMenu
	{
		public delegate void MessageDelegate(string message);
		public static MessageDelegate messageDelegate;

		/// <summary>
		/// Hashes the UTF-8 bytes with SHA-256 and Base64-encodes the 32-byte digest, always giving
		/// a 44-character string ending in "=".
		/// </summary>
		public static string GetHashSHA256(string text)
		{
			var data = Encoding.UTF8.GetBytes(text);
			var sha2 = new SHA256Managed();
			var hash = sha2.ComputeHash(data);
			
			return Convert.ToBase64String(hash);
		}

		public static void SendMessage(string message)
		{
			// Does nothing when no delegate is registered.
			if (messageDelegate != null) messageDelegate(message);
		}

		public static bool ShowRateApp()
		{
			return true;
		}

		public static bool OpenStoreUrl(string packageName)
		{
			return true;
		}
		
		public static bool IsNetworkConnected()
		{
			return true;
		}

		public static bool IsWifiConnected()
		{
			return true;
		}

		public static void ShowFacebookLike()
		{
		}
	}

	public class GGInAppPurchaseWP
	{	
		public delegate void OnListingCompleteDelegate(bool success);
		public OnListingCompleteDelegate    onListingComplete;
		
		public delegate void OnPurchaseComplete(string purchaseId, bool success);
		public OnPurchaseComplete           onPurchaseComplete;

		public bool         usingMockStore      = false;

		/// <summary>
		/// Ignores productIds and reports failure at once through onListingComplete.
		/// </summary>
		public void LoadProductListings(string[] productIds)
		{
			if (onListingComplete != null) onListingComplete(false);
		}

		public void Purchase(string productId)
		{
			// Echoes productId back with success false.
			if (onPurchaseComplete != null) onPurchaseComplete(productId, false);
		}
		
		public void PollCompletedPurchase()
		{
		}
	}


	/// <summary>
	/// Has the same callback shape as GGInAppPurchaseWP, but listings report success while
	/// purchases still report false.
	/// </summary>
	public class GGInAppPurchaseWPMock
	{	
		public delegate void OnListingCompleteDelegate(bool success);
		public OnListingCompleteDelegate    onListingComplete;
		
		public delegate void OnPurchaseComplete(string purchaseId, bool success);
		public OnPurchaseComplete           onPurchaseComplete;

		public void LoadProductListings(string[] productIds)
		{
			if (onListingComplete != null) onListingComplete(true);
		}
		
		public void Purchase(string productId)
		{
			if (onPurchaseComplete != null) onPurchaseComplete(productId, false);
		}
	}
}

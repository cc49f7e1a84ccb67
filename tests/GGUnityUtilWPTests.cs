/*
 * Exercises the GGUnityUtilWP library with xUnit: file input and output under a temporary
 * persistentDataPath, SHA-256 hashing, support-message delivery, the Facebook login callback, and
 * the callbacks of the mock and real stores. The tests share static state, namely
 * persistentDataPath, messageDelegate and the GGFacebookUtil.instance singleton.
 */
using System;
using System.IO;
using GGUnityUtilWP;
using Xunit;

public class GGUnityUtilWPTests
{
	[Fact]
	public void FilesWriteReadAndReportMissing()
	{
		GGFileIOWP.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		GGFileIOWP.Write("a.txt", "first");
		// Writing the same name a second time must replace the contents, not append to them.
		GGFileIOWP.Write("a.txt", "second");
		Assert.Equal("second", GGFileIOWP.ReadText("a.txt"));
		GGFileIOWP.Write("b.bin", new byte[] { 1, 2, 3 });
		Assert.Equal(new byte[] { 1, 2, 3 }, GGFileIOWP.Read("b.bin"));
		Assert.False(GGFileIOWP.FileExists("missing"));
		Assert.Throws<FileNotFoundException>(() => GGFileIOWP.ReadText("missing"));
		// LastWriteTimeUTC must return a value for a missing file that is earlier than an existing
		// file's time.
		Assert.True(GGFileIOWP.LastWriteTimeUTC("a.txt") > GGFileIOWP.LastWriteTimeUTC("missing"));
	}

	[Fact]
	public void HashIsBase64Sha256OfUtf8()
	{
		// Base64 of the 32-byte digest gives 44 characters with one '=' of padding.
		Assert.Equal("ungWv48Bz+pBQUDeXa4iI7ADYaOWF3qctBD/YfIAFa0=", GGSupportMenu.GetHashSHA256("abc"));
	}

	[Fact]
	public void SendMessageReachesDelegateOrIsDropped()
	{
		string got = null;
		GGSupportMenu.messageDelegate = m => got = m;
		GGSupportMenu.SendMessage("hi");
		Assert.Equal("hi", got);
		GGSupportMenu.messageDelegate = null;
		// The test passes only if SendMessage returns without throwing when the delegate is null.
		GGSupportMenu.SendMessage("dropped");
	}

	[Fact]
	public void FacebookLoginCompletesNotConnected()
	{
		bool? connected = null;
		// += on the shared singleton keeps handlers added by earlier calls.
		GGFacebookUtil.instance.onComplete += c => connected = c;
		GGFacebookUtil.instance.LoginAndContinue();
		// A null value fails this check, so the callback must run inside LoginAndContinue.
		Assert.False(connected);
	}

	[Fact]
	public void StoresAnswerListingsAndPurchasesUnpaid()
	{
		var mock = new GGInAppPurchaseWPMock();
		bool? listed = null;
		string id = null;
		bool? paid = null;
		mock.onListingComplete = s => listed = s;
		mock.onPurchaseComplete = (p, s) => { id = p; paid = s; };
		mock.LoadProductListings(new[] { "coins" });
		mock.Purchase("coins");
		Assert.True(listed);
		Assert.Equal("coins", id);
		Assert.False(paid);
		var store = new GGInAppPurchaseWP();
		store.onListingComplete = s => listed = s;
		store.LoadProductListings(new[] { "coins" });
		// The mock left listed true, so a false value here shows that the real store's callback
		// ran.
		Assert.False(listed);
	}
}

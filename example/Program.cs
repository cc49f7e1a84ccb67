// Plays the game's part: calls the library as a Unity game on the phone would.
using System;
using System.IO;
using GGUnityUtilWP;

// The data path is set before any other call, so every file operation below runs inside a new
// temporary directory.
GGFileIOWP.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
GGSupportMenu.messageDelegate = message => Console.WriteLine(message);
// The handler is attached before LoginAndContinue, so the login result is printed.
GGFacebookUtil.instance.onComplete += connected => Console.WriteLine("Facebook connected: " + connected);
GGFacebookUtil.instance.LoginAndContinue();
var store = new GGInAppPurchaseWP();
store.onListingComplete = success => Console.WriteLine("Listing: " + success);
store.onPurchaseComplete = (id, success) => Console.WriteLine("Purchase " + id + ": " + success);
// The command-line words are product ids here; in the loop each word is also a file name, a
// message and a purchase.
store.LoadProductListings(args);
foreach (var word in args)
{
	GGFileIOWP.Write(word + ".txt", word);
	var text = GGFileIOWP.ReadText(word + ".txt");
	GGSupportMenu.SendMessage(text + " " + GGSupportMenu.GetHashSHA256(text));
	store.Purchase(word);
}
// This checks for a name that is never written.
Console.WriteLine("Missing file exists: " + GGFileIOWP.FileExists("missing.txt"));

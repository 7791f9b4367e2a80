// Replacements for the outside plug-ins the game calls, own code written from its calls:
// Boo.Lang.Hash (Boo's hash table), PackedSprite (a sprite-sheet component), Messenger<T> (an
// event hub), FacebookAndroid, TwitterAndroid and EtceteraAndroid (social sign-in and sharing
// plug-ins: plain stand-ins, not signed in, that log what they would show) and GetiPhoneVersion
// (the device's firmware plug-in).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Boo.Lang
{
	public class Hash : Hashtable { }
}

public class PackedSprite : MonoBehaviour
{
	public void PlayAnim(string name)
	{
		Debug.Log("Sprite: " + gameObject.name + " plays " + name);
	}
}

internal static class MessengerTable
{
	internal static readonly Dictionary<string, Delegate> listeners = new Dictionary<string, Delegate>();
}

public static class Messenger<T>
{
	public static void AddListener(string eventType, Action<T> handler)
	{
		Delegate existing;
		MessengerTable.listeners.TryGetValue(eventType, out existing);
		MessengerTable.listeners[eventType] = Delegate.Combine(existing, handler);
	}

	/// <summary>Calls the listeners of that name; none is no error.</summary>
	public static void Invoke(string eventType, T arg1)
	{
		Delegate listeners;
		if (MessengerTable.listeners.TryGetValue(eventType, out listeners)) ((Action<T>)listeners)(arg1);
	}
}

/// <summary>Stand-in for the Facebook plug-in: no session unless a test sets SessionValid.</summary>
public static class FacebookAndroid
{
	public static bool SessionValid;
	public static bool isSessionValid() { return SessionValid; }

	public static void showPostMessageDialogWithOptions(string link, string linkName, string linkToImage, string caption)
	{
		Debug.Log("Facebook: post dialog " + linkName + " " + link + " " + linkToImage + " " + caption);
	}
}

/// <summary>Stand-in for the Twitter plug-in: not logged in unless a test sets LoggedIn.</summary>
public static class TwitterAndroid
{
	public static bool LoggedIn;
	public static bool isLoggedIn() { return LoggedIn; }
	public static void postUpdate(string status) { Debug.Log("Twitter: post " + status); }
	public static void showLoginDialog() { Debug.Log("Twitter: login dialog"); }
}

/// <summary>Stand-in for the device-utilities plug-in: logs the e-mail it would compose.</summary>
public static class EtceteraAndroid
{
	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
	{
		Debug.Log("E-mail: to '" + toAddress + "' subject '" + subject + "' body '" + text + "'" + (isHTML ? " (html)" : ""));
	}
}

/// <summary>Stand-in for the firmware plug-in: this machine's operating-system version.</summary>
public static class GetiPhoneVersion
{
	public static string StartFirmwareLookup() { return Environment.OSVersion.VersionString; }
}

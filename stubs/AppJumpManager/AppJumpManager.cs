// Plain stand-in for the phone's app launcher, written from this game's calls: it answers from a set of
// installed packages that the host fills (empty to start with) and keeps the package last opened.
using System.Collections.Generic;

public static class AppJumpManager
{
	public static readonly HashSet<string> Installed = new HashSet<string>();
	public static string Opened;

	public static bool isInstalledApplication( string package ) { return Installed.Contains( package ); }
	public static void anotherAppJump( string package ) { Opened = package; }
}

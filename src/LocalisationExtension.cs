/*
 * Groups thirty-nine private string constants, LocalisationKey01 through LocalisationKey39, in one
 * static class. Because they are private, only code inside this class can reference them.
 */
using System;
using System.Runtime.CompilerServices;
using Telnovik.Audio;
using Telnovik.Utils;
using UnityEngine;

/// <summary>
/// Being static and top-level, the class cannot be instantiated and is the kind of class C# allows
/// to declare extension methods.
/// </summary>
public static class LocalisationExtension
{
	/// <summary>
	/// Each constant is a compile-time value that the compiler copies into every place it is used,
	/// so a changed value takes effect only after recompiling.
	/// </summary>
	private const string LocalisationKey01 = "";

	private const string LocalisationKey02 = "";

	private const string LocalisationKey03 = "";

	private const string LocalisationKey04 = "";

	private const string LocalisationKey05 = "";

	private const string LocalisationKey06 = "";

	private const string LocalisationKey07 = "";

	private const string LocalisationKey08 = "";

	private const string LocalisationKey09 = "";

	private const string LocalisationKey10 = "";

	private const string LocalisationKey11 = "";

	private const string LocalisationKey12 = "";

	private const string LocalisationKey13 = "";

	private const string LocalisationKey14 = "";

	private const string LocalisationKey15 = "";

	private const string LocalisationKey16 = "";

	private const string LocalisationKey17 = "";

	private const string LocalisationKey18 = "";

	private const string LocalisationKey19 = "";

	private const string LocalisationKey20 = "";

	private const string LocalisationKey21 = "";

	private const string LocalisationKey22 = "";

	private const string LocalisationKey23 = "";

	private const string LocalisationKey24 = "";

	private const string LocalisationKey25 = "";

	private const string LocalisationKey26 = "";

	private const string LocalisationKey27 = "";

	private const string LocalisationKey28 = "";

	private const string LocalisationKey29 = "";

	private const string LocalisationKey30 = "";

	private const string LocalisationKey31 = "";

	private const string LocalisationKey32 = "";

	private const string LocalisationKey33 = "";

	private const string LocalisationKey34 = "";

	private const string LocalisationKey35 = "";

	private const string LocalisationKey36 = "";

	private const string LocalisationKey37 = "";

	private const string LocalisationKey38 = "";

	/// <summary>
	/// The two-digit suffix keeps the names in sorted order from 01 to 39, so a fortieth key would
	/// continue as LocalisationKey40.
	/// </summary>
	private const string LocalisationKey39 = "";
}

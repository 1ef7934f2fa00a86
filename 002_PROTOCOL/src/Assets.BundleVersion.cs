/*
 * Reads and writes the bundle manifest as JSON through Unity's JsonUtility. The manifest is a
 * Version with three numbers and a list of bundles, each with a name, version and size. Builtin
 * parses the "version" text asset from Resources. Local parses version.json under the persistent
 * Bundles folder and gives null when that file is absent. LoadOrCreate does the same for any path
 * but falls back to an empty manifest, and Save writes indented JSON that FromJsonString reads
 * back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BundleVersion : ButtonMonoBehaviour {
	public static string LocalRoot { get { return Application.persistentDataPath + "/Bundles/"; } }
	public static string LocalPath { get { return LocalRoot + "version.json"; } }
    public override List<string> Buttons { get { return buttons; } }
    private List<string> buttons = new List<string>(new string[] { "Save Json", "Load Json", "Make Json" } );
    public BundleVersion.Version version;

    void Awake()
    {
    }
    
	static public BundleVersion.Version Builtin {
		get {
			return FromJsonString( Resources.Load<TextAsset>( "version" ).text );
		}
	}

	static public BundleVersion.Version Local {
		get {
			string localVersionPath = LocalPath;
			if ( File.Exists( localVersionPath ) ) {
				return FromJsonString( File.ReadAllText( localVersionPath ) );
			}
			return null;
		}
	}

	static public BundleVersion.Version FromJsonString( string json ) {
		return UnityEngine.JsonUtility.FromJson<Version>( json );
	}
	static public string ToJsonString( BundleVersion.Version version ) {
		return UnityEngine.JsonUtility.ToJson( version, true );
	}

	static public Version LoadOrCreate( string path ) {
		Version downloaded = GetVersionFromJsonPath( path );

		if ( downloaded != null ) {
			return downloaded;
		}

		// Bundles is set to an empty list so callers can iterate or add without a null check.
		return new Version() { Bundles = new List<Bundle>() };
	}

	static public BundleVersion.Version GetVersionFromJsonPath( string path ) {

		if ( File.Exists( path ) ) {
			return FromJsonString( File.ReadAllText( path ) );
		}
		return null;
	}

	static public void Save( BundleVersion.Version version, string path ) {
		File.WriteAllText( path, ToJsonString( version ) );
	}

	[Serializable] public class Version {
		public int Major;
		public int Minor;
		public int Bundle;
		public List<Bundle> Bundles;
		public Version () {
		}
	}
	[Serializable]	public class Bundle {
		public string Name;
		public int Version;
		public int Size;
	}
}

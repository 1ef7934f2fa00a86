/*
 * Keeps one static settings object, loaded lazily from SaveData/config.json under the persistent
 * data path the first time Data is read. Save writes it back. When the file is missing or parses
 * to null, a new Datas with its field initializers is used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SavedConfig : ButtonMonoBehaviour {
	[Serializable] public class ScreenEdge {
		public int left = 0;
		public int right = 0;
		public int top = 85;
		public int bottom = 65;
	}

	[Serializable] public class Datas {
		public int savedVersion = 1;
		public bool showIntroNarration = false;
		public bool showIntroMovie = false;
        public bool playMiniGame = false;
        public bool playIntroTutorial = false;
        public bool playIntroTutorialContinue = false;
        public bool skipIntroStory = false;
		public bool copyBundles = false;
		public byte squadronSortType = 1;
		public byte shipSortType = 0;
		public bool bunkerHeadupCheck = false;
		public bool iphoneXTest = false;
		public ScreenEdge SafeScreenTest;

		public int acquireAircraft = 0;
		public int acquireArmy = 0;
		public int acquireCarrier = 0;
		public int acquireMissile = 0;
		public int acquireShip = 0;
		public int headquartersLevel = 0;
	}

	private static Datas data = null;
	private static string DataPath { get { return Path.Combine( Application.persistentDataPath, "SaveData/config.json" ); } }

	public static Datas Data {
		get {
			if ( data == null ) { Load(); }
			return data;
		}
	}

	private static void Load () {
		if ( File.Exists( DataPath ) ) {
			string content = File.ReadAllText( DataPath );
			data = JsonUtility.FromJson<Datas>( content );
		}
		if ( data == null ) {
			data = new Datas();
		}
	}

	public static void Save () {
		// Calling Save before anything is loaded writes a fresh default object, replacing whatever
		// file was on disk.
		if ( data == null ) { data = new Datas(); }

		string content = JsonUtility.ToJson( data );
		// The directory is created only when the file is missing; CreateDirectory does nothing if
		// the directory already exists.
		if ( !File.Exists( DataPath ) ) {
			Directory.CreateDirectory( Path.GetDirectoryName( DataPath ) );
		}
		File.WriteAllText( DataPath, content );
	}

	/// <summary>
	/// An instance field edited on the component, separate from the static data.
	/// </summary>
	public Datas preset;
    public override List<string> Buttons { get { return buttons; } }
    private List<string> buttons = new List<string>(new string[] {"Load To Preset", "Save As Preset" });
}

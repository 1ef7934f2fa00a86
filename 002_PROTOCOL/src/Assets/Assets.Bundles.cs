/*
 * Central asset loader with three modes chosen by SetMode. StartAssetMode reads from StartAssets,
 * AssetBundleMode looks names up in a map from asset name to loaded AssetBundle, and ResourceMode
 * strips a path prefix and extension and uses Resources. The map is filled once from the bundles
 * listed in the local manifest under the persistent Bundles folder. That happens on the first Load
 * or LoadAsync outside StartAssetMode, or on a direct Initialize call. Async loads return a
 * Request wrapping the Unity operation, whose asset is read once it finishes.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets {
	public static class Bundles {
		static string baseDirectory = "Bundles";
		static string turnOnCollectMessege = "임시 방편으로 Collect mode 를 활성화 하세요. : StartScene > StartAssets(GameObject) > Inspector > CollectMode.";
		public enum Modes { ResourceMode, AssetBundleMode, StartAssetMode }
		static Modes mode = Modes.AssetBundleMode;
		public static void SetMode( Modes _mode ) { mode = _mode; }
		static Dictionary<string, AssetBundle> pathToBundles = new Dictionary<string, AssetBundle>();
		static bool initialized = false;

		public static T Load<T> ( string fileName ) where T : Object {
			if ( mode == Modes.StartAssetMode ) { return LoadStartAsset<T>( fileName ); }
			if ( !initialized ) { Initialize(); }
			if ( mode == Modes.AssetBundleMode ) {
				try {
					// Keys come from GetAllAssetNames, so the lookup lowercases the requested
					// name. A name missing from the map or from the bundle returns null rather
					// than throwing.
					if ( pathToBundles.ContainsKey( fileName.ToLower() ) == true ) {
						AssetBundle bundle = pathToBundles[ fileName.ToLower() ];
						if ( bundle.Contains( fileName ) ) {
							return bundle.LoadAsset<T>( fileName );
						}
					}
					return null;
				} catch ( System.Exception e ) {
					string msg = string.Format( "Error load asset {0}", fileName );
					// Any failure is rethrown as a plain Exception naming the file, with the
					// original exception text appended.
					throw new System.Exception( msg + System.Environment.NewLine + e.ToString() );
				}
			}

			string rp = GetResourcesPath( fileName );
			return Resources.Load<T>( rp );
		}

		static string GetResourcesPath ( string path ) {
			// Drops the first 15 characters (6 plus the 7 of baseDirectory plus 2), then the
			// extension after the last dot; a dot at index 0 is kept. For example, a 15-character
			// prefix followed by "ui/icon.png" gives "ui/icon".
			string rp = path.Remove( 0, 6+baseDirectory.Length + 2 );
			int idx = rp.LastIndexOf( '.' );
			if ( idx > 0 ) { rp = rp.Substring( 0, idx ); }
			return rp;
		}

		public static Request LoadAsync<T> ( string fileName ) where T : Object {
			if ( mode == Modes.StartAssetMode ) { return LoadStartAssetAsync<T>( fileName ); }
			if ( !initialized ) { Initialize(); }
			if ( mode == Modes.AssetBundleMode ) {
				// Unlike Load, a name missing from the map throws KeyNotFoundException from the
				// indexer instead of returning null.
				return new Request( pathToBundles[ fileName.ToLower() ].LoadAssetAsync<T>( fileName ) );
			}
			return new Request( Resources.LoadAsync<T>( GetResourcesPath( fileName ) ) );
		}

		static T LoadStartAsset<T> ( string path ) where T : Object {
			T asset = StartAssets.LoadAsset<T>( path );
			return asset;
		}
		static Request LoadStartAssetAsync<T> ( string path ) where T : Object {
			// The asset is loaded synchronously and stored on the FakeRequest. The
			// Resources.LoadAsync call supplies the AsyncOperation that callers wait on.
			return new FakeRequest( Resources.LoadAsync<TextAsset>( "LoadAssetAsync" ) ) { asset = LoadStartAsset<T>( path ) };
		}

		public class Request {
			public AsyncOperation operation;
			public Request ( AsyncOperation op ) { operation = op; }

			public virtual Object asset {
				get {
					if ( operation is AssetBundleRequest ) { return ( operation as AssetBundleRequest ).asset as Object; }
					if ( operation is ResourceRequest ) { return ( operation as ResourceRequest ).asset as Object; }
					return null;
				}
				set { }
			}
		}
		public class FakeRequest : Request { public FakeRequest ( AsyncOperation op ) : base( op ) { } public override Object asset { get; set; } }

		public static void Initialize () {
			// Returning here leaves initialized false, so switching to another mode later still
			// builds the map on the next load.
			if ( mode == Modes.StartAssetMode ) { return; }
			if ( initialized ) { return; }
			// Set before loading, so a missing manifest or a thrown error is not retried on later
			// loads.
			initialized = true;
			InitializeAsBundle();
		}
		static void InitializeAsBundle () {
			string directory = Application.persistentDataPath + "/Bundles/";

			BundleVersion.Version version = BundleVersion.Local;
			if ( version != null ) {
				foreach ( BundleVersion.Bundle bundle in version.Bundles ) {
					try {
						string bundlePath = directory + bundle.Name;

						AssetBundle assetBundle = AssetBundle.LoadFromFile( bundlePath );

						// Streamed-scene bundles are loaded but add no entries to the map.
						if ( !assetBundle.isStreamedSceneAssetBundle ) {
							string[] names = assetBundle.GetAllAssetNames();
							foreach ( var name in names ) {
								// If two bundles hold the same asset name, the one listed later in
								// the manifest wins.
								pathToBundles[ name ] = assetBundle;
							}
						}
					}
					catch ( System.Exception e ) {
						throw e;
					}
				}
			}
		}

		#region for android style file system
		static void InitializeAsBundleInStreamingAssets () {
			string directory = Application.streamingAssetsPath.TrimEnd( '/' ) + "/Bundles/";
			BundleVersion.Version version = BundleVersion.Builtin;
			if ( version != null ) {
				foreach ( BundleVersion.Bundle bundle in version.Bundles ) {
					string url = "not android";
					string bundle_name = bundle.Name.ToString();

					try {
						string api_url = directory + bundle_name.ToString().ToLower();
						url = new WWW(api_url).url;
						UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequestAssetBundle.GetAssetBundle( url );
						www.SendWebRequest();
						// Spins on isDone, blocking the calling thread until the request
						// completes.
						while (!www.isDone){}
						AssetBundle assetBundle = UnityEngine.Networking.DownloadHandlerAssetBundle.GetContent( www );

						if ( !assetBundle.isStreamedSceneAssetBundle ) {
							string[] names = assetBundle.GetAllAssetNames();

							foreach ( var name in names ) {
								pathToBundles[ name ] = assetBundle;
							}
						}
					}
					catch ( System.Exception e ) {
						throw e;
					}
				}
			}
		}
		#endregion
	}
}

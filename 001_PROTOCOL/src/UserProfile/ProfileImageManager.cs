/*
 * Manages the player's own profile picture and a cache of other players' pictures. A picture
 * picked through the gallery or camera plugin arrives as JSON, is uploaded over HTTP, is saved
 * under the ProfileImages folder, and is announced to the game server and to change listeners.
 * Lookups try the in-memory ProfileDatas map first, then the local file, then a download that is
 * also written to disk. All state is static, so every instance shares the own record, the cache
 * and the directory paths.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using PROTOCOL;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using Assets.Scripts.Network.WAS;
using STransform = SimpleJSON.JSON;
using SimpleJSON;
using ValtaNix;

namespace UserProfile
{
    public class ProfileImageManager
    {
        /// <summary>
        /// The size given to every new Texture2D. Texture2D.LoadImage then resizes the texture to
        /// the decoded image.
        /// </summary>
        static readonly int TextureSize = 128;
        /// <summary>
        /// Static so that only the first constructed instance sets up the directory paths.
        /// </summary>
        static bool isLoadProfile = false;

        /// <summary>
        /// Holds handlers added through AddChangeEvent. It is null when none are registered, which
        /// is why it is checked before being raised.
        /// </summary>
        static OnProfileChanged changeEvent = null;
        static OnProfileUploaded uploadEvent = null;
        /// <summary>
        /// Local root for every cached picture. Server-relative profile paths are appended
        /// directly, so it ends with a slash.
        /// </summary>
        internal static string ProfileDirectory = null;
        internal static string tempFilePath = null;

        /// <summary>
        /// Cache of players' pictures keyed by server-relative profile path.
        /// </summary>
        static ProfileDatas profileDatas = new ProfileDatas();
        /// <summary>
        /// The player's own picture. An imageID of 0 marks it as unset, which SetMyProfileImage and
        /// GetMyProfileImage both test.
        /// </summary>
        static ProfileImage myProfileImage = new ProfileImage();

        /// <summary>
        /// SetPortrait creates a new instance on every call, so this flag limits the directory
        /// check to the first construction.
        /// </summary>
        public ProfileImageManager()
        {
            if (isLoadProfile == false)
            {
                ProfileDirectory = string.Format("{0}/ProfileImages/", Application.persistentDataPath);

                if (!Directory.Exists(ProfileDirectory))
                    Directory.CreateDirectory(ProfileDirectory);

                tempFilePath = ProfileDirectory + "tempdata";

                isLoadProfile = true;
            }
        }

        public static void AddChangeEvent(OnProfileChanged e)
        {
            changeEvent += e;
        }

        public static void RemoveChangeEvent(OnProfileChanged e)
        {
            changeEvent -= e;
        }


        public void ProfileChangeOnGallery(OnProfileUploaded callback)
        {
            // The picked image comes back as JSON to OnAndroidImageCapture, the same handler the
            // camera path uses.
            GWPlugin.OpenGallery(OnAndroidImageCapture, true);

        }

        public void ProfileChangeOnCamera(OnProfileUploaded callback)
        {
            GWPlugin.OpenCamera(OnAndroidImageCapture, true);
        }

        public void ProfileDelete(long userID)
        {
            HttpRequest.Instance.RequestProfileDelete(userID, NrTSingleton<LoginStageWorker>.Instance.GetRecentConnectGameServerID(),
                (errorstr, error) =>
                {
                },
                (result) =>
                {
                    // The own record keeps its imageID but loses its path and texture, so it
                    // becomes an ID-only picture.
                    myProfileImage.profileTexutre = null;
                    myProfileImage.profilePath = string.Empty;
                    Func<object> func = () =>
                    {
                        return GS_PROFILE_UPDATE_REQ.CreateGS_PROFILE_UPDATE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
                    };
                    NFlatBufferBuilder.SendBytes<GS_PROFILE_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_PROFILE_UPDATE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_PROFILE_UPDATE_ACK, func, true);

                    // The cache is updated first, then OnMyProfileUpldate replaces the own record
                    // and raises the change event.
                    SetOtherProfileImage(myProfileImage);
                    OnMyProfileUpldate(myProfileImage);

                    PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    if (dlg != null)
                        dlg.Add(NTextManager.Instance.GetText("UI_MESSAGE_IMG_DELETE"), "Round_Alarm", "Atlas_Common", false);
                });

        }

        public void OnAndroidImageCapture(string jsonNode)
        {
            // The plugin reply is a JSON object holding a "path" string and a "succeeded" flag.
            JSONNode node = STransform.Parse(jsonNode);
            string path = (string)node["path"];
            bool succeeded = node["succeeded"].AsBool;

            Popup_ProfileImgChange img = UIFormManager.Instance.GetUIForm<Popup_ProfileImgChange>("Popup_ProfileImgChange", "UI Root");
            if (img != null)
            {
                // The popup gets the plugin's result before the file is checked, so a reported
                // success whose file is missing still reaches it as a success.
                img.UploadComplete(succeeded);
            }

            if (succeeded == true && File.Exists(path))
            {
                try
                {
                    byte[] bytes = File.ReadAllBytes(path);
                    Texture2D pTexture = new Texture2D(TextureSize, TextureSize);
                    pTexture.LoadImage(bytes);
                    pTexture.Apply();

                    // UploadProfilePath handles the upload, and its callbacks deal with success
                    // and failure. The same bytes are also copied to tempFilePath.
                    UploadProfilePath(NrTSingleton<User>.Instance.UID, bytes);

                    FileStream WriteFileStream = File.Create(tempFilePath);
                    WriteFileStream.Write(bytes, 0, bytes.Length);
                    WriteFileStream.Close();
                }
                catch (Exception e)
                {

                }
            }
            else
            {

            }
        }

        void UploadProfilePath(long userid, byte[] bytes)
        {
            // The name joins the recent game server ID with the player's UID, e.g. server 3 and
            // UID 1001 give "3_1001.png".
            string filename = string.Format("{0}_{1}.png", NrTSingleton<LoginStageWorker>.Instance.GetRecentConnectGameServerID(), NrTSingleton<User>.Instance.UID);
            HttpRequest.Instance.RequestUploadProfile(bytes, filename,

                OnUploadFailed,
                (result) =>
                {
                    ProfileUploadResponse node = MiniJsonHelper.Deserialize<ProfileUploadResponse>(result);

                    // Saving under the returned path lets CheckProfileImage find the picture on
                    // disk later instead of downloading it.
                    string profilePath = ProfileDirectory + node.ProfilePath;
                    FileStream WriteFileStream = File.Open(profilePath, FileMode.Create);
                    WriteFileStream.Write(bytes, 0, bytes.Length);
                    WriteFileStream.Close();

                    Texture2D profileTex = new Texture2D(TextureSize, TextureSize);
                    profileTex.LoadImage(bytes);
                    profileTex.Apply();

                    // The own record takes the new path and texture before the server and the
                    // listeners are told.
                    myProfileImage.profilePath = node.ProfilePath;
                    myProfileImage.profileTexutre = profileTex;

                    Func<object> func = () =>
                    {
                        return GS_PROFILE_UPDATE_REQ.CreateGS_PROFILE_UPDATE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
                    };
                    NFlatBufferBuilder.SendBytes<GS_PROFILE_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_PROFILE_UPDATE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_PROFILE_UPDATE_ACK, func, true);

                    OnMyProfileUpldate(myProfileImage);

                    PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    if (dlg != null)
                        dlg.Add(NTextManager.Instance.GetText("UI_MESSAGE_IMG_UPLOAD_COMPLETE"), "Round_Alarm", "Atlas_Common", false);
                }
            );
        }

        void OnUploadFailed(string str, WebRequestError error)
        {
            // Shows a try-again message and re-enables the change popup's buttons so the user can
            // retry.
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (dlg != null)
                dlg.Add(NTextManager.Instance.GetText("ERROR_TRY_AGAIN_LATER"), "Round_Alarm", "Atlas_Common", false);

            Popup_ProfileImgChange img = UIFormManager.Instance.GetUIForm<Popup_ProfileImgChange>();
            if (img != null)
            {
                img.OnButtonActive();
            }
        }


        public void SetOtherProfileImage(ProfileImage profile)
        {
            // ProfileDatas.SetProfileImage stores the record when its path is not cached yet.
            ProfileImage image = profileDatas.SetProfileImage(profile);
        }

        public void GetOtherProfileImage(ProfileImage profile, Action<ProfileImage> resultFunc)
        {
            // This check comes first, so a record with an ID but no path gets an ID-only answer
            // and never reaches the cache.
            if (profile.profilePath == string.Empty || profile.profilePath == null)
            {
                resultFunc.Invoke(new ProfileImage(null, profile.imageID));
                return;
            }

            // An ID of 0 ends the lookup with an empty record even when a path was given.
            if (profile.imageID == 0)
            {
                resultFunc.Invoke(new ProfileImage(null, 0));
                return;
            }

            // A result without a texture means the picture still has to be read from disk or
            // downloaded.
            ProfileImage img = profileDatas.SetProfileImage(profile);
            if (img.profileTexutre == null)
            {
                // CheckProfileImage calls resultFunc both when the picture loads and when the
                // download fails.
                CheckProfileImage(img, resultFunc);
            }
            else
            {
                resultFunc.Invoke(img);
            }
        }

        public void SetMyProfileImage(ProfileImage profile)
        {
            bool diff = false;
            // On first assignment the whole record is taken over and its texture loaded, and
            // OnMyProfileUpldate stores the result.
            if (myProfileImage.imageID == 0)
            {
                myProfileImage = profile;
                CheckProfileImage(myProfileImage, OnMyProfileUpldate);
                return;
            }

            // A new path replaces the stored one and forces a reload. The same path reloads only
            // when no texture is held yet.
            if (profile.profilePath != string.Empty)
            {
                diff = myProfileImage.profilePath != profile.profilePath ? true : false;
                if (diff == true)
                {
                    myProfileImage.profilePath = profile.profilePath;
                }
                else
                {
                    diff = myProfileImage.profileTexutre == null ? true : false;
                }
            }

            if (profile.imageID != 0)
            {
                myProfileImage.imageID = profile.imageID;
            }


            // When a reload starts, listeners hear both this call and the one CheckProfileImage
            // makes when loading ends. With a local file, CheckProfileImage's call comes first.
            if (diff) CheckProfileImage(myProfileImage, OnMyProfileUpldate);
            OnMyProfileUpldate(myProfileImage);
        }

        public void ResetMyProfileImage()
        {
            // Removes the own entry from the cache and returns to the unset state, so the next
            // SetMyProfileImage takes the first-assignment branch.
            profileDatas.DeleteProfileImage(myProfileImage.profilePath);
            myProfileImage = new ProfileImage();
        }

        public void GetMyProfileImage(Action<ProfileImage> resultFunc)
        {
            // While no own ID is set, resultFunc is never called.
            if (myProfileImage.imageID != 0)
            {
                // With a path but no texture the picture is loaded first. Otherwise the record is
                // returned as it is.
                if(myProfileImage.profilePath != null && myProfileImage.profilePath !=string.Empty)
                {
                    if (myProfileImage.profileTexutre == null)
                    {
                        CheckProfileImage(myProfileImage, resultFunc);
                    }
                    else
                    {
                        resultFunc.Invoke(myProfileImage);
                    }
                }
                else
                {
                    resultFunc.Invoke(myProfileImage);
                }
            }
            else
            {
            }
        }

        public static int GetMyProfileImageID()
        {
            if (myProfileImage.imageID == 0)
                return 0;

            return myProfileImage.imageID;
        }

        public static int GetProfileImageID(string path)
        {
            ProfileImage img = profileDatas.GetProfileImage(path);
            if (img.imageID != 0)
                return img.imageID;

            return 0;
        }

        void OnMyProfileUpldate(ProfileImage profileImage)
        {
            // ProfileImage is a struct, so loaders change only their own copy. Storing the
            // argument here is what brings a loaded texture back into the shared record.
            myProfileImage = profileImage;
            if (changeEvent != null)
            {
                changeEvent(profileImage);
            }
        }

        void CheckProfileImage(ProfileImage profile, Action<ProfileImage> onUpdate)
        {
            // Looks on disk first and downloads only when the file is missing.
            string profilePath = ProfileDirectory + profile.profilePath;
            if (File.Exists(profilePath))
            {
                // LoadLocalImage returns null when decoding fails, and that null is stored and
                // passed on as the texture.
                Texture2D pTexture = LoadLocalImage(profile.profilePath);
                profileDatas.SetTexture(profile.profilePath, pTexture);
                profile.profileTexutre = pTexture;
                onUpdate(profile);
            }
            else
            {
                // profile is a copy captured by the lambda, so its texture reaches others only
                // through the cache and onUpdate.
                DownloadImage(profile.profilePath, (Texture2D tex) =>
                {
                    profile.profileTexutre = tex;
                    profileDatas.SetTexture(profile.profilePath, tex);
                    onUpdate(profile);
                },
                (e, r) =>
                {
                    // On a failed download the record is passed on unchanged and still without a
                    // texture, so the caller still gets an answer.
                    onUpdate(profile);
                });
            }
        }

        Texture2D LoadLocalImage(string path)
        {
            string filename = ProfileDirectory + path;
            if (File.Exists(filename))
            {
                byte[] bytes = File.ReadAllBytes(filename);
                Texture2D pTexture = new Texture2D(TextureSize, TextureSize);
                // Returns null rather than a blank texture when the bytes do not decode as an
                // image.
                if (!pTexture.LoadImage(bytes))
                    return null;

                pTexture.Apply();
                return pTexture;
            }
            return null;
        }

        void DownloadImage(string path, Action<Texture2D> onComplete, Action<string, WebRequestError> onfailed)
        {
            if (path == string.Empty)
            {
                onfailed("NoPath", WebRequestError.Undefined);
                return;
            }

            HttpRequest.Instance.RequestDownloadProfile(path, onfailed,
                bytes =>
                {
                    Texture2D pTexture = new Texture2D(TextureSize, TextureSize);
                    // The bytes are saved before decoding, so the next lookup finds the file
                    // locally even if decoding fails here. In that case onComplete(null) signals
                    // the bad image.
                    SaveFile(path, bytes);
                    if (pTexture.LoadImage(bytes))
                    {
                        pTexture.Apply();
                        onComplete(pTexture);
                    }
                    else
                        onComplete(null);
                });
        }

        /// <summary>
        /// Static counterpart of DownloadImage with the same steps, usable without an instance. It
        /// saves under ProfileDirectory, which the constructor sets.
        /// </summary>
        public static void DownloadProfileImage(string path, Action<Texture2D> onComplete, Action<string, WebRequestError> onfailed)
        {
            if (path == string.Empty)
            {
                onfailed("NoPath", WebRequestError.Undefined);
                return;
            }

            HttpRequest.Instance.RequestDownloadProfile(path, onfailed,
                bytes =>
                {
                    Texture2D pTexture = new Texture2D(TextureSize, TextureSize);
                    SaveFile(path, bytes);
                    if (pTexture.LoadImage(bytes))
                    {
                        pTexture.Apply();
                        onComplete(pTexture);
                    }
                    else
                        onComplete(null);
                });
        }

        static void SaveFile(string path, byte[] bytes)
        {
            if (path == null || bytes == null)
                return;

            string filename = ProfileDirectory + path;
            // Creates any subfolders named in the path. Directory.CreateDirectory leaves an
            // existing directory as it is, and File.Create overwrites an existing file.
            if (!File.Exists(Path.GetDirectoryName(filename)))
                Directory.CreateDirectory(Path.GetDirectoryName(filename));

            FileStream WriteFileStream = File.Create(filename);
            if (WriteFileStream != null)
            {
                WriteFileStream.Write(bytes, 0, bytes.Length);
                WriteFileStream.Close();
            }
        }

        public static void SetPortrait(UITexture txPortrait, UISprite sprPortrait, string path, int imageID)
        {
            // The sprite is set at once, from the ID or from the empire flag when the ID is 0, so
            // something shows while the lookup runs.
            if (imageID != 0)
                sprPortrait.spriteName = Common.GetSmallImageName2(imageID);
            else
                sprPortrait.spriteName = PublicUIMethod.GetEmpireFlagImage();

            // A throwaway instance is enough because all state is static.
            ProfileImageManager manager = new ProfileImageManager();
            ProfileImage profile = new ProfileImage(path, imageID);
            manager.GetOtherProfileImage(profile, (ProfileImage img) =>
            {
                // With an ID and a texture, the texture replaces the sprite. With an ID but no
                // texture, the sprite follows the ID. Without an ID, the sprite is shown and the
                // texture hidden.
                if (img.imageID != 0)
                {
                    if (img.profileTexutre != null)
                    {
                        txPortrait.gameObject.SetActive(true);
                        sprPortrait.gameObject.SetActive(false);

                        if (txPortrait != null)
                        {
                            txPortrait.mainTexture = img.profileTexutre;
                        }
                    }
                    else
                    {
                        if (null != sprPortrait)
                        {
                            sprPortrait.spriteName = Common.GetSmallImageName2(img.imageID);
                        }
                    }
                }
                else
                {
                    txPortrait.gameObject.SetActive(false);
                    sprPortrait.gameObject.SetActive(true);

                    if (null != sprPortrait)
                    {
                        sprPortrait.spriteName = Common.GetSmallImageName2(imageID);
                    }
                }
            });
        }
    }

    /// <summary>
    /// Cache behind ProfileImageManager, keyed by server-relative path. SetTexture and
    /// SetProfilePath replace the whole map entry, because editing a struct read from the map
    /// changes only a copy.
    /// </summary>
    internal class ProfileDatas
    {
        /// <summary>
        /// Copy of the last entry found by GetProfileImage, used as a one-slot shortcut. It starts
        /// with a null path, so the first lookup cannot match it.
        /// </summary>
        private ProfileImage cacheImage;
        private Dictionary<string, ProfileImage> profileImageMap = new Dictionary<string, ProfileImage>();

        public ProfileDatas()
        {

        }

        public ProfileImage GetProfileImage(string path)
        {
            if (path == null || path == string.Empty)
            {
                return new ProfileImage(path, 0);
            }

            if (cacheImage.profilePath == path)
            {
                return cacheImage;
            }

            if (profileImageMap.ContainsKey(path))
            {
                // The map entry is copied into the shortcut, so later changes to the map do not
                // reach it.
                cacheImage = new ProfileImage(profileImageMap[path]);
                return cacheImage;
            }
            else
            {
                return new ProfileImage(path, 0);
            }
        }

        public ProfileImage SetProfileImage(ProfileImage profile)
        {
            // A null path cannot be a dictionary key, so the record is returned as a texture-less
            // copy and not stored.
            if (profile.profilePath == null)
            {
                return new ProfileImage(profile.profilePath, profile.imageID);
            }

            // A new path is stored as given, but the caller gets a copy without a texture, which
            // makes GetOtherProfileImage load the picture.
            if (profileImageMap.ContainsKey(profile.profilePath) == false)
            {
                profileImageMap[profile.profilePath] = profile;
                return new ProfileImage(profile.profilePath, profile.imageID);
            }

            ProfileImage img = profileImageMap[profile.profilePath];
            if (profile.imageID != 0)
            {
                img.imageID = profile.imageID;
            }

            if (img.profilePath != profile.profilePath)
            {
                img.profilePath = profile.profilePath;
                return new ProfileImage(profile.profilePath, profile.imageID);
            }
            else
            {
                // The stored entry is returned only when it already holds a texture. A
                // texture-less result tells the caller to load the picture.
                if (img.profileTexutre == null)
                    return new ProfileImage(profile.profilePath, profile.imageID);
                else
                    return img;
            }
        }

        public void DeleteProfileImage(string path)
        {
            if(path!=null && profileImageMap.ContainsKey(path))
            {
                profileImageMap.Remove(path);
            }
        }

        public bool SetProfilePath(string path)
        {
            if (path == null)
                return false;

            // Returns true for a new path. For a known path it reports whether the stored path
            // differed from the key, and it replaces the entry with one that keeps the ID but
            // drops the texture.
            bool diff=true;
            if (profileImageMap.ContainsKey(path) == false)
            {
                ProfileImage pTexture = new ProfileImage(path);
                profileImageMap[path] = pTexture;
            }
            else
            {
                diff= profileImageMap[path].profilePath != path ? true : false;
                ProfileImage p = profileImageMap[path];
                ProfileImage pTexture = new ProfileImage(path, p.imageID);
                profileImageMap[path] = pTexture;
            }

            return diff;
        }

        public void SetTexture(string path, Texture2D tex)
        {
            if (path == null)
                return;

            // Only known paths are updated. The new entry keeps the stored ID and takes the given
            // texture, which may be null.
            if (profileImageMap.ContainsKey(path))
            {
                ProfileImage p = profileImageMap[path];
                ProfileImage pTexture = new ProfileImage(path, p.imageID, tex);
                profileImageMap[path] = pTexture;
            }
        }

        public Texture2D GetTexture(string path)
        {
            if (path == null)
                return null;

            if (profileImageMap.ContainsKey(path))
            {
                return profileImageMap[path].profileTexutre;
            }
            return null;
        }
    }

    /// <summary>
    /// A value type, so assigning or passing it copies the fields, while the texture stays a shared
    /// reference. Its default value, with a null path and ID 0, is the unset state that
    /// myProfileImage starts in.
    /// </summary>
    public struct ProfileImage
    {
        public string profilePath;
        public Texture2D profileTexutre;
        public int imageID;

        public ProfileImage(string path)
        {
            profilePath = path;
            imageID = 0;
            profileTexutre = null;
        }

        public ProfileImage(string path, int image, Texture2D tex = null)
        {
            profilePath = path;
            imageID = image;
            profileTexutre = tex;
        }

        public ProfileImage(ProfileImage img)
        {
            profilePath = img.profilePath;
            profileTexutre = img.profileTexutre;
            imageID = img.imageID;

        }
    }
}

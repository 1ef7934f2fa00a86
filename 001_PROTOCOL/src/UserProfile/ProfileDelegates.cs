namespace UserProfile
{
    /// <summary>
    /// Told of a lord's new profile image (ProfileImageManager.AddChangeEvent): the top bar and the
    /// profile popup show it.
    /// </summary>
    public delegate void OnProfileChanged(ProfileImage profile);

    /// <summary>
    /// Told whether a picked profile image was uploaded.
    /// </summary>
    public delegate void OnProfileUploaded(bool success);
}

namespace UserProfile
{
    /// <summary>
    /// The player's profile picture has changed (the server's answer to an update).
    /// </summary>
    public delegate void OnProfileChanged(ProfileImage profileImage);

    /// <summary>
    /// A picture taken from the gallery or camera has been uploaded, or has failed to.
    /// </summary>
    public delegate void OnProfileUploaded(bool success);
}

/*
 * Holds one guild applicant's profile. It can be loaded from the FlatBuffers GUILDMEMBER_APPLICANT
 * message or from plain values, and both Set overloads write all eight fields, so either one fully
 * replaces the previous contents.
 */
namespace PROTOCOL.COMMON
{
    public class GUILDMEMBER_APPLICANT_INFO
    {
        public long PersonID    =0;
        public short Level      =0;
        public long ApplicantDate   =0;
        public int  FaceCharKind =0;
        public byte IsOnline    = 0;
        public long BattlePower = 0;

        public char[] CharName     = new char[21];
        public string profilePath;
        public GUILDMEMBER_APPLICANT_INFO() { }

        public void Set( PROTOCOL.FLATBUFFERS.GUILDMEMBER_APPLICANT info )
        {
            PersonID		= info.PersonID;
            Level			= info.Level;
            ApplicantDate	= info.ApplicantDate;
            FaceCharKind	= info.FaceCharKind;
            IsOnline		= ( byte )info.IsOnline;
            BattlePower     = info.BattlePower;
            // TKString.BytesString turns the name bytes into a string. That string is then passed,
            // together with CharName by ref, to TKString.StringChar, so whatever array that call
            // leaves in CharName is the result.
            TKString.StringChar( TKString.BytesString( info.GetCharNameBytes() ), ref CharName );
            this.profilePath = TKString.BytesString( info.GetProfilePathBytes() ); 
        }

        public void Set(long personid, short level, long applicantData, int faceCharKind, string charName, byte online,
            long battlepower,  string profilePath )
        {
            PersonID = personid;
            Level = level;
            ApplicantDate = applicantData;
            FaceCharKind = faceCharKind;
            // ToCharArray replaces the 21-slot array with one sized to charName. A null charName
            // throws NullReferenceException.
            CharName = charName.ToCharArray();
            IsOnline = online;
            BattlePower = battlepower;
            this.profilePath = profilePath;
        }
    }
}

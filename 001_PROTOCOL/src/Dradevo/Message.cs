// Stand-in for the push part of the platform SDK (not in the project), written from the game code
// that calls it. This machine has no push service: the token is empty and of no known type.
namespace Dradevo
{
    public static class Message
    {
        public class PushToken
        {
            public enum TYPE
            {
                NONE,
                GCM,
                APNS
            }

            public TYPE Type { get; private set; }
            public string Value { get; private set; }

            public PushToken(TYPE type, string value)
            {
                Type = type;
                Value = value;
            }
        }

        public static PushToken GetPushToken()
        {
            return new PushToken(PushToken.TYPE.NONE, string.Empty);
        }
    }
}

/*
 * Declares an empty class SUserResspt with no members.
 */
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

namespace SAsset {
	public class SUserResspt
	{
	}
}

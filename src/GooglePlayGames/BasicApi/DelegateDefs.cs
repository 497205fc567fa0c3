/*
 * Callback types for a received invitation with an auto-accept flag, for encrypting or decrypting
 * a byte buffer, and for a turn-based match with an auto-launch flag.
 */
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}

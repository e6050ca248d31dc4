/*
 * Delegate that receives an Invitation and a flag saying whether to auto-accept it.
 */
namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}

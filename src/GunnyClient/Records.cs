/*
 * The launcher's names for records that ClientConnect and App.Users already hold: a server entry
 * is a ServerInfo, a character is a UserProfile. TopDetailFightPower is a ranking row whose members
 * nothing reads.
 */
using App.Users;
using ClientConnect.Records;

namespace GunnyClient
{
    public class Config_ListServer : ServerInfo
    {
    }

    public class ListNickName : UserProfile
    {
    }

    public class TopDetailFightPower
    {
    }
}

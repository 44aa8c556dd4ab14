/*
 * One launcher setting as the game's web server lists it: a code and its value, both as text.
 */
namespace GunnyClient.Config.Class
{
    public class Config_Launcher_DefaultValue
    {
        public string Code { get; set; }

        public string Value { get; set; }
    }
}

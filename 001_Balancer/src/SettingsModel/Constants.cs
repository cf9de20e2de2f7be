/*
 * Exposes the installation directory, read from Provisional.BalancerAppLocation on every access.
 */
using System.Windows.Media.Media3D;

namespace Balancer.SettingsModel
{
    public static class Constants
    {
        public static string InstallationDirectory
        {
            get { return Provisional.BalancerAppLocation; }
        }
    }
}

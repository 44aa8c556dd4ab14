/*
 * Stores a ranked list and a message string, each reached through a pass-through property over a
 * private field; nothing is initialized, so both read as null until assigned.
 */
using System.Collections.Generic;
using GunnyClient;

namespace App.Users
{
    public class FightPowerResponse
    {
        /// <summary>
        /// Hiding the backing fields from the debugger leaves only the properties shown when
        /// inspecting an instance.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<TopDetailFightPower> topDetailFightPower;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string message;

        public List<TopDetailFightPower> TopDetailFightPower
        {
            get => this.topDetailFightPower;
            set => this.topDetailFightPower = value;
        }

        public string msg
        {
            get => this.message;
            set => this.message = value;
        }
    }
}

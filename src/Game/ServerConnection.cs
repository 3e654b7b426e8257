/*
 * Empty subclass tying the SingleInstance wrapper to TCPConnection; adds no members.
 */
using System.Security;
using Util.Network;
using UnityEngine;
using Util.SingleInstance;

namespace Game
{
    public class ServerConnection
        : SingleInstance<TCPConnection>
    {
    }
}

using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// A scene's root script that GameController hands the connection, join and login callbacks to.
    /// A scene overrides the ones it acts on.
    /// </summary>
    public class BaseScene : MonoBehaviour, IBaseScene
    {
        public virtual void ServerConnected()
        {
        }

        public virtual void ServerDisconnected()
        {
        }

        public virtual void RoomJoinSuccess()
        {
        }

        public virtual void RoomJoinFailure()
        {
        }

        public virtual void LoginSuccessfully()
        {
        }
    }
}

// Stand-ins for two UI assets: the Photon chat panel (PhotonChatUI) and the on-screen joystick,
// whose axes the host sets in place of a finger.
namespace PhotonChatUI
{
    public class ChatPanelUI : UnityEngine.MonoBehaviour
    {
        public bool IsOpened { get; private set; }
        public void Open() { IsOpened = true; }
        public void Close() { IsOpened = false; }
    }

    public class ChatUI : UnityEngine.MonoBehaviour { public bool OnkoYhteys; }
}

public class Joystick : UnityEngine.MonoBehaviour
{
    public float horizontal;
    public float vertical;
}

// Stand-in for the CN Controls joystick plug-in: its axes are Unity's input axes.
namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName) => UnityEngine.Input.GetAxis(axisName);
    }
}

/*
 * A serializable title and message pair for one notification.
 */
using System;

namespace Assets.Scripts.Common.UIPackage.MainMenu
{
    [Serializable]
    public struct MessageStruct
    {
        public string Title;
        public string Message;
    }
}

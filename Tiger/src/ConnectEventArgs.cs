/*
 * Event data holding one action string, set when constructed.
 */
using System;
using Tiger;


namespace Tiger
{
    public class ConnectEventArgs : EventArgs
    {
        public string action;

        public ConnectEventArgs(string action)
        {
            this.action = action;
        }
    }
}

using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SOLTEBEX
{
    /*
     * Class KeyHandler is used to register and unregister hotkeys.
    */
    public class KeyHandler
    {
        private int id;

        private IntPtr handle;

        private int virtualKey;

        /**
         * Constructor of KeyHandler to register a hot key.
         * 
         * @param key the key to register
         * @param Form main form
        */
        public KeyHandler(Keys key, Form form)
        {
            // The whole Keys value becomes the virtual key; no modifier flags are sent with it.
            this.virtualKey = (int)key;

            // Reading Handle creates the window handle if needed; hotkey messages are posted to
            // this window.
            this.handle = form.Handle; // get the handle
            // Unregister releases only this handle and id pair, so both calls must go through the
            // same instance.
            this.id = this.GetHashCode(); // create an id
        }

        /**
         * Function Register to register a hot key.
         * 
         * @return true on success, false on fault
        */
        public bool Register()
        {
            // False when the system refuses, for example if the key is already registered.
            return KeyHandler.RegisterHotKey(this.handle, this.id, 0, this.virtualKey); // 0 = no key modifier
        }

        [DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

        /**
         * Function Unregister to unregister a hot key.
         * 
         * @return true on success, false on fault
        */
        public bool Unregister()
        {
            return KeyHandler.UnregisterHotKey(this.handle, this.id);
        }

        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}

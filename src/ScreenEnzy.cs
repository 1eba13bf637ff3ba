/*
 * Declares an empty screen class: it has only a constructor that does nothing, and it holds no
 * state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Space_Opera.Helper;
using System.IO.IsolatedStorage;

namespace Space_Opera
{
    public class ScreenEnzy
    {
        public ScreenEnzy()
        {
            
        }
    }
}

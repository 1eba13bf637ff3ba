#region using

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace Space_Opera
{
    /// <summary>
    /// Empty skeleton offering Initial, LoadContent, Update and Draw, all with empty bodies.
    /// </summary>
    class Vorlage
    {   
        #region Variablen

        

        //rest
        MouseState mStateOld;

        #endregion
        #region Constructor
        public Vorlage()
	    {

	    }
        #endregion
        #region Classen

        #region Initial
        /////////////////// I N I T I A L /////////////////////////
        public void Initial()
        {

        }
        #endregion

        #region Load Content
        /////////////////// L O A D   C O N T E N T //////////////////
        public void LoadContent(ContentManager content)
        {
            
        }
        #endregion

        #region Update
        /////////////////// U P  D A T E //////////////////////
        public void Update(GameTime gametime)
        {
            
        }
        #endregion

        #region Draw
        //////////////////// D R A W /////////////////////
        public void Draw(SpriteBatch spritebatch)
        {
            // Draw opens and closes its own batch, so callers must not call it inside an open
            // Begin.
            spritebatch.Begin();


            spritebatch.End();
        }
        #endregion
        #endregion
    }
}

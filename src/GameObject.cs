using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OceanScenes
{
    /// <summary>
    /// A texture with the position, rotation and origin it is drawn with. Every Draw call
    /// uses center as its origin, so position marks the middle of the sprite.
    /// </summary>
    class GameObject
    {
        #region Fields

        public Texture2D sprite;
        public Vector2 position;
        public float rotation;
        public Vector2 center;

        #endregion

        #region Initialization


        /// <summary>
        /// Constructs a game object for the loaded texture, at the origin, unrotated.
        /// </summary>
        public GameObject(Texture2D loadedTexture)
        {
            sprite = loadedTexture;
            position = Vector2.Zero;
            rotation = 0.0f;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }


        #endregion
    }
}

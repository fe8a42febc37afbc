/*
 * Holds a model with its placement and motion state in public fields, plus an alive flag that
 * starts false.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace PushCrates2D
{
    class GameObject
    {
        public Model model = null;

        public Vector3 position = Vector3.Zero;
        public Vector3 rotation = Vector3.Zero;
        public float scale = 1;
        public Vector3 velocity = Vector3.Zero;

        public bool alive = false;
    }
}

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace PushCrates2D
{
   // Clase heredada con la textura model utilizada para las cajas,
    // para mosrar la caja en la pantalla, la posición de la caja,
   // el angulo de la caja en la pantalla, la escala de la caja 
   // y  si la caja esta activa/visible o no
  class Texturas
    {
        public Texture2D model = null;
        public Vector2 position = Vector2.Zero;
        public float rotation = 0f;
        public float scale = 1;
        public bool alive = false;
    }
}

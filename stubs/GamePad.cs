// Stand-in for the Xbox 360 pads (a device these machines don't have): player one's pad is the
// keyboard, players two to four are never connected. It takes the place of MonoGame's GamePad
// for this program (warning CS0436 says so).
// Arrows: D-pad; Enter: Start; A B X Y: face buttons; Q/E: left/right shoulder;
// Z/C: left/right trigger; Backspace held: the pad is unplugged.
using System;

namespace Microsoft.Xna.Framework.Input
{
    public static class GamePad
    {
        // de donde se lee el teclado; solo una prueba lo reemplaza
        internal static Func<KeyboardState> ReadKeyboard = Keyboard.GetState;

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            KeyboardState keys = ReadKeyboard();
            if (playerIndex != PlayerIndex.One || keys.IsKeyDown(Keys.Back))
                return new GamePadState();

            Buttons buttons = 0;
            if (keys.IsKeyDown(Keys.Up)) buttons |= Buttons.DPadUp;
            if (keys.IsKeyDown(Keys.Down)) buttons |= Buttons.DPadDown;
            if (keys.IsKeyDown(Keys.Left)) buttons |= Buttons.DPadLeft;
            if (keys.IsKeyDown(Keys.Right)) buttons |= Buttons.DPadRight;
            if (keys.IsKeyDown(Keys.Enter)) buttons |= Buttons.Start;
            if (keys.IsKeyDown(Keys.A)) buttons |= Buttons.A;
            if (keys.IsKeyDown(Keys.B)) buttons |= Buttons.B;
            if (keys.IsKeyDown(Keys.X)) buttons |= Buttons.X;
            if (keys.IsKeyDown(Keys.Y)) buttons |= Buttons.Y;
            if (keys.IsKeyDown(Keys.Q)) buttons |= Buttons.LeftShoulder;
            if (keys.IsKeyDown(Keys.E)) buttons |= Buttons.RightShoulder;

            return new GamePadState(Vector2.Zero, Vector2.Zero,
                keys.IsKeyDown(Keys.Z) ? 1f : 0f, keys.IsKeyDown(Keys.C) ? 1f : 0f, buttons);
        }
    }
}

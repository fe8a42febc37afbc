namespace PushCrates2D
{
#if WINDOWS || XBOX
    static class Program
    {
        static void Main(string[] args)
        {
            using (PushCrates2D game = new PushCrates2D())
            {
                game.Run();
            }
        }
    }
#endif
}

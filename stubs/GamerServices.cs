// Stand-in for Microsoft.Xna.Framework.GamerServices (Xbox LIVE: store, sign-in, trial licence),
// which MonoGame does not have. Nothing here reaches a service: billing answers unpaid (trial),
// there is no Marketplace and nobody is signed in. The storage device selector completes at
// once with this machine's one storage device (stubs/Storage.cs).
using System;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    // componente que en la consola mantiene los servicios de Xbox LIVE; aqui no hace nada mas
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public static class Guide
    {
        // sin licencia comprada: siempre en modo de prueba; solo una prueba puede cambiarlo
        public static bool IsTrialMode { get; internal set; } = true;

        // ninguna interfaz de la Guide se muestra aqui
        public static bool IsVisible
        {
            get { return false; }
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Guide.ShowMarketplace(" + player + "): there is no Xbox LIVE Marketplace here.");
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Console.WriteLine("Guide.ShowSignIn(" + paneCount + ", " + onlineOnly + "): there is no Xbox LIVE sign-in here.");
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            Task<StorageDevice> result = Task.FromResult(new StorageDevice());
            if (callback != null) callback(result);
            return result;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }
    }

    public class Gamer
    {
        public static readonly SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
    }

    public class SignedInGamerCollection
    {
        // nadie ha iniciado sesion
        public Gamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }
}

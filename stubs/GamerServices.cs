// Stand-in for XNA 3.1's Microsoft.Xna.Framework.GamerServices: a console's sign-in, store and
// Guide services, which MonoGame lacks. One local profile is signed in on PlayerIndex.One and may
// buy nothing; the game stays a trial; the storage selector picks this machine's disk at once;
// the on-screen keyboard takes what is typed into the game window and draws its field, with the
// title, the description and the text as it stands, over the game.
using System;
using System.Text;
using System.Threading;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The component that runs the Guide: it hands the window's typing to an open keyboard input
    /// and draws that input over the screens.
    /// </summary>
    public class GamerServicesComponent : DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        SpriteFont font;
        Texture2D blankTexture;

        public GamerServicesComponent(Game game)
            : base(game)
        {
            // Updates after the screens, so the key that ends a keyboard input is not also read
            // by them while the Guide is still visible; draws after them, so it is on top.
            UpdateOrder = 1;
            DrawOrder = 1;
        }

        public override void Initialize()
        {
            Game.Window.TextInput += Guide.OnTextInput;
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = Game.Content.Load<SpriteFont>("boldmenu");
            blankTexture = new Texture2D(GraphicsDevice, 1, 1);
            blankTexture.SetData(new Color[] { Color.White });
        }

        public override void Update(GameTime gameTime)
        {
            Guide.CloseFinished();
            base.Update(gameTime);
        }

        /// <summary>
        /// Draws an open keyboard input: a dark box with the title, the description and the text.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            GuideRequest input = Guide.KeyboardInput;
            if (input == null)
                return;
            spriteBatch.Begin();
            spriteBatch.Draw(blankTexture, new Rectangle(240, 220, 800, 280), new Color(24, 24, 24));
            spriteBatch.DrawString(font, input.Title ?? "", new Vector2(280, 250), Color.White);
            spriteBatch.DrawString(font, input.Description ?? "", new Vector2(280, 320), Color.LightGray);
            spriteBatch.Draw(blankTexture, new Rectangle(280, 400, 720, 60), Color.DimGray);
            spriteBatch.DrawString(font, input.Text.ToString(), new Vector2(295, 410), Color.Yellow);
            spriteBatch.End();
        }
    }

    /// <summary>
    /// A profile's rights; a local profile may not buy content.
    /// </summary>
    public class GamerPrivileges
    {
        public bool AllowPurchaseContent
        {
            get { return false; }
        }
    }

    /// <summary>
    /// A profile signed in on a controller.
    /// </summary>
    public class SignedInGamer
    {
        PlayerIndex playerIndex;
        GamerPrivileges privileges = new GamerPrivileges();

        internal SignedInGamer(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }

        public GamerPrivileges Privileges
        {
            get { return privileges; }
        }
    }

    /// <summary>
    /// The signed-in profiles by controller; null where none is signed in.
    /// </summary>
    public class SignedInGamerCollection
    {
        SignedInGamer localProfile = new SignedInGamer(PlayerIndex.One);

        /// <summary>
        /// How many profiles are signed in: the local one.
        /// </summary>
        public int Count
        {
            get { return 1; }
        }

        public SignedInGamer this[PlayerIndex index]
        {
            get { return index == PlayerIndex.One ? localProfile : null; }
        }
    }

    public static class Gamer
    {
        static SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }
    }

    /// <summary>
    /// A Guide request: the storage selector ends at once, the keyboard input when the player
    /// presses Enter or Escape.
    /// </summary>
    class GuideRequest : IAsyncResult
    {
        AsyncCallback callback;
        object state;
        ManualResetEvent waitHandle = new ManualResetEvent(false);
        internal StringBuilder Text;
        internal string Title;
        internal string Description;
        internal object Value;

        internal GuideRequest(AsyncCallback callback, object state)
        {
            this.callback = callback;
            this.state = state;
        }

        public object AsyncState
        {
            get { return state; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get { return waitHandle; }
        }

        public bool CompletedSynchronously
        {
            get { return Text == null; }
        }

        public bool IsCompleted { get; private set; }

        internal void Complete(object value)
        {
            Value = value;
            IsCompleted = true;
            waitHandle.Set();
            if (callback != null)
                callback(this);
        }
    }

    public static class Guide
    {
        static GuideRequest keyboardInput;

        /// <summary>
        /// The game is unpaid here: true, and only a test's own call may set it otherwise.
        /// </summary>
        public static bool IsTrialMode { get; set; } = true;

        /// <summary>
        /// True while a keyboard input is open; the screens then take no new presses.
        /// </summary>
        public static bool IsVisible
        {
            get { return keyboardInput != null; }
        }

        internal static GuideRequest KeyboardInput
        {
            get { return keyboardInput; }
        }

        /// <summary>
        /// The local profile is signed in already, so it stays so.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
        }

        /// <summary>
        /// There is no store: nothing is bought and the game stays a trial.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player,
            AsyncCallback callback, object state)
        {
            GuideRequest request = new GuideRequest(callback, state);
            request.Complete(new StorageDevice());
            return request;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return (StorageDevice)((GuideRequest)result).Value;
        }

        /// <summary>
        /// Opens the keyboard input on defaultText; a call while the Guide is visible throws.
        /// </summary>
        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title,
            string description, string defaultText, AsyncCallback callback, object state)
        {
            if (keyboardInput != null)
                throw new InvalidOperationException("The Guide is already visible.");
            keyboardInput = new GuideRequest(callback, state);
            keyboardInput.Text = new StringBuilder(defaultText ?? "");
            keyboardInput.Title = title;
            keyboardInput.Description = description;
            return keyboardInput;
        }

        /// <summary>
        /// The typed text, or null when the input was cancelled.
        /// </summary>
        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return (string)((GuideRequest)result).Value;
        }

        internal static void OnTextInput(object sender, TextInputEventArgs e)
        {
            if (keyboardInput == null || keyboardInput.IsCompleted)
                return;
            if (e.Key == Keys.Enter)
                keyboardInput.Complete(keyboardInput.Text.ToString());
            else if (e.Key == Keys.Escape)
                keyboardInput.Complete(null);
            else if (e.Key == Keys.Back)
            {
                if (keyboardInput.Text.Length > 0)
                    keyboardInput.Text.Length--;
            }
            else if (!char.IsControl(e.Character))
                keyboardInput.Text.Append(e.Character);
        }

        internal static void CloseFinished()
        {
            if (keyboardInput != null && keyboardInput.IsCompleted)
                keyboardInput = null;
        }
    }
}

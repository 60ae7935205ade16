using System;
using System.ComponentModel;
using Utilz.IO.Pipes;
using System.Windows.Forms;

namespace Utilz.Controls
{
    public delegate void DelegateMessagex(string Reply);

    public partial class NamedPipeCommunicationControl : Component
    {

        private PipeClient _pipeClient;
        private PipeServer _pipeServer;



        [System.ComponentModel.Category("PipeNames")]
        [System.ComponentModel.Description("Navn på denne PipeServer.")]
        public string ServerPipeName { get; set; }


        [System.ComponentModel.Category("PipeNames")]
        [System.ComponentModel.Description("Navn på remote PipeServer, der skal sendes til.")]
        public string RemotePipeName { get; set; }

        public NamedPipeCommunicationControl() : base()
        {

            InitializeComponent();

        }

        public NamedPipeCommunicationControl(System.ComponentModel.IContainer container) : base()
        {

            ///<summary>
            ///containeren kan føjes til, når den implementeres som en component, UserControl og Form.
            ///</summary>
            container.Add(this);
            InitializeComponent();

        }

        #region "  Named Pipe..  "
        public event DelegateMessagex PipeMessagex;


        ///<summary>
        ///Metoden benyttes til at modtage beskeder via en Pipe.
        ///</summary>
        private void PipesMessageHandler(string message)
        {
            try
            {
                // This throws when nobody is subscribed, and the empty catch hides it, so such
                // messages are dropped silently. It runs on a pipe callback thread, not on the UI
                // thread.
                PipeMessagex(message);
            }
            catch (Exception)
            {
            }
        }

        ///<summary>
        ///Metoden benyttes til at sende en besked via en PipeClient til en allerede startet 
        ///PipeServer. Metoden kræver, at du har defineret modtagerens adresse i .RemotePipeName 
        ///property.        
        ///</summary>
        public void SendMessage(string message)
        {
            // Failures, including a missing RemotePipeName, are swallowed, so the caller gets no
            // sign that a message was lost.
            try
            {

                // Uses a new client for each message and waits up to 1000 ms to connect.
                _pipeClient = new PipeClient();
                _pipeClient.Send(message, RemotePipeName, 1000);

            }
            catch (Exception)
            {

            }
        }

        ///<summary>
        ///Metoden benyttes til at modtagge beskeder via en PipeServer. 
        ///For at beskeder kan modtages, skal du have defineret dit eget Pipe i ServerPipeName property.
        ///</summary>
        public void RunPipeServer()
        {
            try
            {
                // Call this once. Each call makes a new server on the same name, and that fails
                // while the first instance is still listening, because only one instance is
                // allowed.
                _pipeServer = new PipeServer();
                _pipeServer.PipeMessage += PipesMessageHandler;
                _pipeServer.Listen(ServerPipeName);
            }
            catch (Exception)
            {
            }
        }




        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);

        }

        private delegate void NewMessageDelegate(string NewMessage);

    }

}

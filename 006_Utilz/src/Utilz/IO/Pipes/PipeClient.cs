/*
 * Sends short UTF-8 text messages between processes on the local machine over named pipes.
 * PipeServer accepts one client at a time and reads one message per connection. It raises
 * PipeMessage, then opens a fresh pipe with the same name and waits again. PipeClient connects,
 * writes a string asynchronously and closes the pipe when the write ends.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO.Pipes;
using System.Security.Principal;

namespace Utilz.IO.Pipes
{
    #region "  ENUMS, Structs & Delegates  "

    public delegate void DelegateMessage(string Reply);


    #endregion



    public class PipeServer
    {

        public event DelegateMessage PipeMessage;

        string _pipeName;


        public void Listen(string PipeName)
        {
            try
            {
                _pipeName = PipeName;
                // Allows one server instance of this name, inbound only; the stream itself is
                // passed to the callback as its state.
                NamedPipeServerStream pipeServer = new NamedPipeServerStream(PipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), pipeServer);
            }
            catch (Exception)
            {
            }
        }

        private void WaitForConnectionCallBack(IAsyncResult iar)
        {
            try
            {

                NamedPipeServerStream pipeServer = (NamedPipeServerStream)iar.AsyncState;
                pipeServer.EndWaitForConnection(iar);
                byte[] buffer = new byte[255];
                // Only one read of at most 255 bytes is made, so longer messages are cut. The
                // unused zero bytes are decoded too and then trimmed, so "hi" arrives as two
                // characters.
                pipeServer.Read(buffer, 0, 255);
                string message = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                message = message.Trim('\0');

                // With no handler attached the message is dropped, and the server listens again.
                PipeMessage?.Invoke(message);

                pipeServer.Close();
                pipeServer = null;
                // Reopening the pipe under the saved name keeps the server listening. An exception
                // anywhere in this callback ends the loop, and no further connections are
                // accepted.
                pipeServer = new NamedPipeServerStream(_pipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), pipeServer);


            }
            catch
            { }
        }

    }


    public class PipeClient
    {

        public void Send(string SendStr, string PipeName, int TimeOut = 2000)
        {
            try
            {

                NamedPipeClientStream PipeClient = new NamedPipeClientStream(".", PipeName, PipeDirection.Out, PipeOptions.Asynchronous);

                // Connects to "." (this machine) and waits up to TimeOut milliseconds. Only the
                // timeout is swallowed; other failures reach the caller.
                PipeClient.Connect(TimeOut);
                byte[] _buffer = Encoding.UTF8.GetBytes(SendStr);
                PipeClient.BeginWrite(_buffer, 0, _buffer.Length, new AsyncCallback(AsyncSend), PipeClient);

            }
            catch (System.TimeoutException)
            {
            }
        }

        private void AsyncSend(IAsyncResult iar)
        {
            try
            {
                // End the write.
                NamedPipeClientStream pipeStream = (NamedPipeClientStream)iar.AsyncState;
                pipeStream.EndWrite(iar);
                pipeStream.Flush();
                pipeStream.Close();
                pipeStream.Dispose();
            }
            catch (Exception)
            {
            }
        }

    }



}

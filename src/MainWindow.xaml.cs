/*
 * Connects a WPF window to a Socket.IO server after the window loads, then routes named server
 * events to handler methods, using the address in the SocketIoUrl app setting. Most handlers first
 * marshal to the UI thread through the window's Dispatcher. Some then pass the event payload to a
 * static thread-pool worker, which cannot reach the window instance. Most handlers wrap their work
 * in a catch-all, so their exceptions do not reach the socket library.
 */
namespace SocketIoDemo
{
    using Quobject.SocketIoClientDotNet.Client;
    using RestSharp;
    using System;
    using System.Configuration;
    using System.Net.NetworkInformation;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Null until CreateSocketIo runs from the Loaded handler; it is assigned once per load.
        /// </summary>
        private Socket socket = null;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The socket and all event handlers exist only after this runs, not from construction.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            CreateSocketIo();
        }

        private void CreateSocketIo()
        {
            // ConfigurationManager.AppSettings returns null when the SocketIoUrl key is absent
            // from the config file.
            socket = IO.Socket(ConfigurationManager.AppSettings["SocketIoUrl"]);
            // Handlers are registered right after the socket is created. Handlers taking no
            // parameter ignore any payload sent with their event.
            socket.On(Socket.EVENT_CONNECT, OnConnect);
            socket.On("putCamera", OnPutCamera);
            socket.On("hardwareDetect", OnHardwareDetect);
            socket.On("testEvent", OnTestEvent);
            socket.On("closeAll", OnCloseAll);
            socket.On("sendGpioCommand", OnSendGpioCommand);
            socket.On("remoteCommand1", OnRemoteCommand1);
            socket.On("remoteCommand2", OnRemoteCommand2);
            socket.On("remoteCommand3", OnRemoteCommand3);
            socket.On("remoteCommand4", OnRemoteCommand4);
            socket.On("remoteCommand5", OnRemoteCommand5);
        }

        private void OnConnect()
        {
            string ErrorMessage = "";

            try
            {
                // Dispatcher.Invoke is synchronous: the calling socket thread waits until the UI
                // thread has run the action.
                this.Dispatcher.Invoke(new Action(() =>
                {
                }));
            }
            catch { }  
        }

        private void OnPutCamera()
        {
            string ErrorMessage = "";

            // Here Invoke sits outside the try. Only exceptions from MessageBox.Show are
            // swallowed, on the UI thread, and an exception from Invoke itself propagates to the
            // caller.
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    // The box is modal and Invoke waits for it, so the event thread stays blocked
                    // until the user closes it.
                    MessageBox.Show("Camera add！");
                }
                catch { }  
            }));
        }

        private void OnHardwareDetect()
        {
            string ErrorMessage = "";

            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                }));
                // With no state argument, HardwareTest receives null as its settings parameter.
                ThreadPool.QueueUserWorkItem(HardwareTest);
            }
            catch { }  
        }

        private void OnTestEvent(object filename)
        {
            string ErrorMessage = "";
            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // A null payload, a testEvent sent without a name, gives an empty name.
                    string fileName = Convert.ToString(filename);
                    MessageBox.Show("File add:" + fileName);
                }));
            }
            catch { }  
        }

        private void OnCloseAll(object args)
        {
            string ErrorMessage = "";

            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                }));
            }
            catch { }  
        }

        //Hardware testing
        private static void HardwareTest(object settings)
        {
            string ErrorMessage = "";

            try
            {
            }
            catch { }  
        }

        private void OnSendGpioCommand(object args)
        {
            string ErrorMessage = "";

            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                }));
                // The raw event payload becomes the work item's state, so GpioControl gets the
                // same object the server sent. It is queued only after the synchronous Invoke
                // returns.
                ThreadPool.QueueUserWorkItem(GpioControl, args);
            }
            catch { }  
        }

        private void OnRemoteCommand1(object args)
        {
            string ErrorMessage = "";

            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                }));
                // The remoteCommand1 payload is handed unchanged to BackgroundCommand1 on a pool
                // thread.
                ThreadPool.QueueUserWorkItem(BackgroundCommand1, args);
            }
            catch { }  
        }

        private void OnRemoteCommand2(object args)
        {
            string ErrorMessage = "";

            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                }));
                // The remoteCommand2 payload is handed unchanged to BackgroundCommand2 on a pool
                // thread.
                ThreadPool.QueueUserWorkItem(BackgroundCommand2, args);
            }
            catch { }  
        }

        /// <summary>
        /// Runs on a thread-pool thread. Being static, it has no access to the window or the socket
        /// field.
        /// </summary>
        private static void GpioControl(object args)
        {
            string ErrorMessage = "";

            try
            {
            }
            catch { }  
        }

        /// <summary>
        /// Unlike commands 1 and 2, commands 3 to 5 only dispatch to the UI thread and queue no
        /// background worker.
        /// </summary>
        private void OnRemoteCommand3(object args)
        {
            string ErrorMessage = "";

            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                }));
            }
            catch { }  
        }

        private void OnRemoteCommand4(object args)
        {
            string ErrorMessage = "";

            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                }));
            }
            catch { }  
        }

        private void OnRemoteCommand5(object args)
        {
            string ErrorMessage = "";

            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                }));
            }
            catch { }  
        }

        /// <summary>
        /// Receives the remoteCommand1 payload as the work item's state.
        /// </summary>
        private static void BackgroundCommand1(object args)
        {
            string ErrorMessage = "";

            try
            {
            }
            catch { }  
        }

        /// <summary>
        /// Receives the remoteCommand2 payload as the work item's state.
        /// </summary>
        private static void BackgroundCommand2(object args)
        {
            string ErrorMessage = "";

            try
            {
            }
            catch { }  
        }
    }
}

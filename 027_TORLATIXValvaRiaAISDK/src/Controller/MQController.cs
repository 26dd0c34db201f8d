/*
 * Coordinates messaging with the AI broker. It wires a sender, a receiver and a heartbeat handler
 * that share one AIContext, with one Authentication shared by sender and receiver. Start brings
 * them up sender first, because the heartbeat is built on the sender. Stop takes them down in
 * reverse order. Frames, single commands and the configuration sequence all go out through the
 * sender.
 */
namespace TORLATIX.ValvaRia.AI.SDK.Controller
{
    using TORLATIX.ValvaRia.AI.SDK.Commands;
    using TORLATIX.ValvaRia.AI.SDK.Context;
    using TORLATIX.ValvaRia.AI.SDK.Handlers;
    using TORLATIX.ValvaRia.AI.SDK.Models;
    public class MQController
    {

        private MQSenderHandler _sender;
        private MQReceiverHandler _receiver;
        private HeartbeatHandler _heartbeatHdlr;
        private CommandFactory _commandFactory;
        private AIContext _context;
        private Authentication _authenticator;


        public MQController(AIConnector connector)
        {
            _authenticator = new Authentication();
            _sender = new MQSenderHandler(connector.Context, _authenticator);
            _heartbeatHdlr = new HeartbeatHandler(_sender, connector.Context);
            _receiver = new MQReceiverHandler(connector, _authenticator);
            _commandFactory = new CommandFactory();
            _context = connector.Context;
        }

        public void Start()
        {
            //start sender
            _sender.Connect();

            //start receiver
            _receiver.Start();
            _context.CreateLog(TORLATIX.ValvaRia.AI.SDK.Models.Log.LogType.INFO, "MQController", "receiver started");
           
            //start heartbeat
            _heartbeatHdlr.Start();
            _context.CreateLog(TORLATIX.ValvaRia.AI.SDK.Models.Log.LogType.INFO, "MQController", "Heartbeat started");
        }

        public void Stop()
        {
            _heartbeatHdlr.Stop();
            _receiver.Stop();
            _sender.Disconnect();
        }

        public void Shutdown()
        {
            // Asks the broker itself to stop; the local handlers keep running until Stop is
            // called.
            _sender.SendCommand(_commandFactory.CreateStopCommand());
        }

        public void SendFrame(VideoFrame frame)
        {
            // The frame is dropped and an error is logged while no catalog is set. The default
            // catalog name is non-empty, so this only happens when a configuration clears it.
            if (string.IsNullOrEmpty(_context.CurrentConfig.CatalogName))
            {
                _context.CreateLog(Log.LogType.ERROR, "Process frame error", "no catalog set");
                return;
            }

            _sender.SendFrame(frame);
        }

        public void SendCommand(TORLATIX.ValvaRia.AI.SDK.Commands.Command cmd)
        {
            _sender.SendCommand(cmd);
        }

        public void SendConfiguration()
        {
            // Sends the four setup commands built from the current configuration as one list.
            _sender.SendCommands(_commandFactory.CreateCommand(_context.CurrentConfig));
        }
    }
}

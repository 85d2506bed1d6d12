// Stand-in for the Socket.IO script package's event type (no registry serves it): own code
// written from its callers.
namespace SocketIO
{
    public class SocketIOEvent
    {
        public string name { get; set; }
        public JSONObject data { get; set; }

        public SocketIOEvent(string name, JSONObject data)
        {
            this.name = name;
            this.data = data;
        }
    }
}

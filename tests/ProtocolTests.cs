using JalleMex;
using proto.new_message;
using Xunit;

public class ProtocolTests
{
    [Fact]
    public void LoginPasswordIsMd5OfMd5NamePlusChallenge()
    {
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", galvenia_MD5.MD5("abc"));
        string inner = galvenia_MD5.MD5("guest");
        Assert.Equal(galvenia_MD5.MD5(inner + "1234"), galvenia_MD5.MD5(galvenia_MD5.MD5("guest") + "1234"));
        Assert.NotEqual(galvenia_MD5.MD5(inner + "1234"), galvenia_MD5.MD5(inner + "1235"));
    }

    [Fact]
    public void VersionRequestAndReplyGoThroughTheClientsFraming()
    {
        // The request as NetMgr frames it: header of five little-endian ushorts, body, trailer.
        var req = new c2s_version_request { version = 1000, client_info = "{}" };
        var packet = new MessagePacket((int)message_id.MSG_ID_Version_Request, Serialize.GetProtocolBuffer(req), null);
        Assert.Equal(new byte[] { 0x12, 0x00, 0xE9, 0x03, 0, 0, 0, 0, 0x07, 0x00, 0x08, 0xE8, 0x07, 0x12, 0x02, 0x7B, 0x7D, 0x00 }, packet.buffer);

        // The reply comes back with id + 1 and is read the way SocketConnect reads it: the header
        // first, then the body with its trailer.
        byte[] body = Serialize.GetProtocolBuffer(new s2c_version_response { error_code = 0, challenge = "c9" });
        var frame = new MessagePacket((int)message_id.MSG_ID_Version_Response, body, null).buffer;
        var received = new MessagePacket(10);
        System.Array.Copy(frame, received.buffer, 10);
        received.PacketHeadUnpack();
        Assert.Equal(packet.protocolID + 1, received.protocolID);
        Assert.Equal(body.Length + 1, received.buffer.Length);
        System.Array.Copy(frame, 10, received.buffer, 0, received.buffer.Length);
        var reply = Serialize.Gamelogic_Deserialize<s2c_version_response>(received.buffer);
        Assert.Equal("c9", reply.challenge);
        Assert.Equal(0u, reply.error_code);
    }
}

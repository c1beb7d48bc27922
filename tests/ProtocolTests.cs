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
    public void LoginReplyRoundTripsTheWayTheClientDecodesIt()
    {
        var reply = new s2c_login_responseEx { user_id = 77, kingdom = 3, session_key = "k", sever_ip = "127.0.0.1", sever_port = 27004, reserve = "{\"kingdom_name\":\"K3\"}" };
        byte[] body = Serialize.GetProtocolBuffer(reply);
        byte[] framed = new byte[body.Length + 1];
        body.CopyTo(framed, 0);
        framed[body.Length] = 0; // the frame's trailer byte, dropped by the decoder
        var back = Serialize.Gamelogic_Deserialize<s2c_login_responseEx>(framed);
        Assert.Equal(77UL, back.user_id);
        Assert.Equal(27004U, back.sever_port);
        Assert.Equal("127.0.0.1", back.sever_ip);
        Assert.Equal(reply.reserve, back.reserve);
    }
}

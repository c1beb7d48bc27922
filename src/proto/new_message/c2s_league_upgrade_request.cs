/*
 * Carries a single optional string field and no ids for a league upgrade request.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_upgrade_request")]
  public partial class c2s_league_upgrade_request : global::ProtoBuf.IExtensible
  {
    public c2s_league_upgrade_request() {}
    
    private string _reverse = "";
    /// <summary>
    /// With DefaultValue "" the field is left out when it equals the default, so a message whose
    /// reverse was never set serializes to zero bytes.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reverse
    {
      get { return _reverse; }
      set { _reverse = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}

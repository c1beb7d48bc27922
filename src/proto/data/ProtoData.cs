namespace proto.data
{
  // Castle attribute keys sent in c2s_attr_request.Attr (ReconMgr). Value not known from the client.
  [global::ProtoBuf.ProtoContract(Name=@"castle_attr_type")]
  public enum castle_attr_type
  {
    [global::ProtoBuf.ProtoEnum(Name=@"SCOUT_COST", Value=1)]
    SCOUT_COST = 1,
  }

  // Result codes compared with a response's error_id; success is 0 as error_id.error_id_noerror.
  [global::ProtoBuf.ProtoContract(Name=@"response_error")]
  public enum response_error
  {
    [global::ProtoBuf.ProtoEnum(Name=@"emResSuc", Value=0)]
    emResSuc = 0,
  }
}

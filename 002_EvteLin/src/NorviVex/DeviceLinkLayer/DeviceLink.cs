// DEVICE LINK LAYER
//
// Every data-link payload starts with a 4-byte big-endian link type; the rest is the device-link payload.
// All integers are big-endian.
//
//   type  name             direction  device-link payload                       answer
//   0x01  GET_CREDENTIALS  H -> D     -                                         0x81 CREDENTIALS: u32 deviceId, u32 typeCode
//   0x02  CONNECT          H -> D     u32 deviceId                              0x82 CONNECTION_ACK: byte0 bit0 = PIN required, bytes 1-3 zero
//   0x03  VERIFY_PIN       H -> D     u32 pin                                   0x83 ACCESS_SPECIFIER: byte0 0x80 granted / 0x00 denied, bytes 1-3 zero
//   0x04  VERIFY_PUK       H -> D     u32 puk                                   0x83 ACCESS_SPECIFIER
//   0x05  SET_PIN          H -> D     u32 pin                                   0x83 ACCESS_SPECIFIER (granted = stored and PIN active)
//   0x06  DISABLE_PIN      H -> D     -                                         0x83 ACCESS_SPECIFIER
//   0x07  DISCONNECT       H -> D     -                                         none
//   0x10  APP_DATA         both       app message (u32 packet id + body)        0x10 APP_DATA or none, per packet id
//
// ReceivePacket accepts only APP_DATA and strips the 4 link-type bytes.
// DeviceType codes: 4 = ExpoM-RF4 (FTDI description "ExpoM-RF4").
// The data link's hello (empty frame answered by an empty frame) comes before GET_CREDENTIALS and CONNECT.

/*
 * Native enum values for entering a lobby or chat room; they cross to native code as int.
 */
public enum EChatRoomEnterResponse {
  k_EChatRoomEnterResponseSuccess = 1,
  k_EChatRoomEnterResponseDoesntExist = 2,
  k_EChatRoomEnterResponseFull = 4,
  k_EChatRoomEnterResponseBanned = 6,
  k_EChatRoomEnterResponseCommunityBan = 9,
  k_EChatRoomEnterResponseMemberBlockedYou = 10,
  k_EChatRoomEnterResponseYouBlockedMember = 11
}

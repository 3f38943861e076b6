/*
 * Plain data row for one account plus the objects saved with it. AccountRepository.InsertUser
 * writes the user first, then its Profile and Contact with the same ID, then each FriendGroups and
 * VerifyCodes entry with UserId set. Profile and Contact must therefore be non-null at that point.
 */
using System;
using System.Data.Linq;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 用户。
    /// </summary>
    public class User
    {
        /// <summary>
        /// All three sets start empty, so InsertUser's loops run zero times when nothing was added.
        /// Profile and Contact are not created here.
        /// </summary>
        public User()
        {
            this.GameRole = new EntitySet<GameRole>();
            this.FriendGroups = new EntitySet<FriendGroup>();
            this.VerifyCodes = new EntitySet<VerifyCode>();
        }

        public int ID { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// ChangePassword writes this column with the value exactly as given.
        /// </summary>
        public string Password { get; set; }
        public string TrueName { get; set; }
        /// <summary>
        /// MembershipStatus 的数值
        /// </summary>
        public int Status { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime? LastLoginDate { get; set; }
        /// <summary>
        /// Set by UpdateOnline and counted by GetOnlineNumByOrg.
        /// </summary>
        public bool IsOnline { get; set; }
        /// <summary>
        /// AddStatus copies the Content and UpdateTime of each new UserStatus into CurrentMood and
        /// CurrentMoodUpdateTime.
        /// </summary>
        public string CurrentMood { get; set; }
        public DateTime CurrentMoodUpdateTime { get; set; }
        public string BlogSource { get; set; }
        public string RssAddress { get; set; }
        public DateTime? JoinOrgTime { get; set; }
        public string RoleName { get; set; }
        /// <summary>When the user last saved an avatar (logo), null if never.</summary>
        public DateTime? AvatarUpdateTime { get; set; }
        public Profile Profile { get; set; }
        public Contact Contact { get; set; }
        public EntitySet<GameRole> GameRole { get; set; }
        public EntitySet<FriendGroup> FriendGroups { get; set; }
        public EntitySet<VerifyCode> VerifyCodes { get; set; }
    }
}

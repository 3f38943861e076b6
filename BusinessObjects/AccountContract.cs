/*
 * Carries one account between layers as a flat set of properties: login and status data, a profile
 * block, a contact block and game-role data. Most profile and contact values are strings. Each is
 * paired with a nullable IsXxxDisplay flag, so a flag can stay unset (null) as well as being
 * explicitly true or false. The class has no logic beyond the constructor, and callers fill and
 * read every value.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;

namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 用户账户合同：账户、资料、联系方式与游戏角色信息。
    /// </summary>
    public class AccountContract
    {
        /// <summary>
        /// Starts GameRoleName as an empty list so callers can add role names at once; the public
        /// setter can still replace it, including with null.
        /// </summary>
        public AccountContract()
        {
            GameRoleName = new List<string>();
        }

        public int ID { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// MembershipStatus comes from the data-provider enumeration namespace, so this contract
        /// shares that type with the data layer.
        /// </summary>
        public MembershipStatus Status { get; set; }
        /// <summary>
        /// Non-nullable, so an unset creation date reads as DateTime.MinValue rather than null; the
        /// same holds for UpdateStatusTime and LastLoginDate.
        /// </summary>
        public DateTime CreateDate { get; set; }
        public string TrueName { get; set; }

        /// <summary>
        /// 当前心情
        /// </summary>
        public string StatusSetting { get; set; }
        /// <summary>
        /// Time the mood text in StatusSetting was last set; nothing in this class keeps the two in
        /// step.
        /// </summary>
        public DateTime UpdateStatusTime { get; set; }
        public DateTime LastLoginDate { get; set; }
        public string BlogSource { get; set; }
        public string RssAddress { get; set; }
        /// <summary>
        /// A plain value; nothing in this class changes it when the user logs in or out.
        /// </summary>
        public bool IsOnline { get; set; }

        /// <summary>
        /// 搜索结果中是否为当前登录用户的好友
        /// </summary>
        public bool IsFriend { get; set; }

        //profile
        public string Hometown { get; set; }
        public string Gender { get; set; }
        public string BarEvaluation { get; set; }
        public string BarName { get; set; }
        public string BarTime { get; set; }
        public string BloodType { get; set; }
        public string Body { get; set; }
        public string Books { get; set; }
        public string Brand { get; set; }
        public string Character { get; set; }
        public string Constellation { get; set; }
        public string CurrentStatus { get; set; }
        public string DatingPurpose { get; set; }
        public string Emotional { get; set; }
        public string Games { get; set; }
        public string Interests { get; set; }
        public string Location { get; set; }
        public string Motto { get; set; }
        public string Movie { get; set; }
        public string Music { get; set; }
        public string SelfIntroduction { get; set; }
        public string Sports { get; set; }
        public string Stars { get; set; }
        public string Website { get; set; }
        public string Zodia { get; set; }
        /// <summary>
        /// The only nullable date in the class, so a missing birthday stays null instead of
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? Birthday { get; set; }
        /// <summary>
        /// Display flags for the profile block: each IsXxxDisplay matches the property with the
        /// same stem, e.g. IsMottoDisplay with Motto; IsTrueNameDisplay covers TrueName from the
        /// account block.
        /// </summary>
        public bool? IsBarEvaluationDisplay { get; set; }
        public bool? IsBarNameDisplay { get; set; }
        public bool? IsBarTimeDisplay { get; set; }
        public bool? IsBirthdayDisplay { get; set; }
        public bool? IsBloodTypeDisplay { get; set; }
        public bool? IsBodyDisplay { get; set; }
        public bool? IsBooksDisplay { get; set; }
        public bool? IsBrandDisplay { get; set; }
        public bool? IsCharacterDisplay { get; set; }
        public bool? IsConstellationDisplay { get; set; }
        public bool? IsCurrentStatusDisplay { get; set; }
        public bool? IsDatingPurposeDisplay { get; set; }
        public bool? IsEmotionalDisplay { get; set; }
        public bool? IsGamesDisplay { get; set; }
        public bool? IsGenderDisplay { get; set; }
        public bool? IsHometownDisplay { get; set; }
        public bool? IsInterestsDisplay { get; set; }
        public bool? IsLocationDisplay { get; set; }
        public bool? IsMottoDisplay { get; set; }
        public bool? IsMovieDisplay { get; set; }
        public bool? IsMusicDisplay { get; set; }
        public bool? IsSelfIntroductionDisplay { get; set; }
        public bool? IsSportsDisplay { get; set; }
        public bool? IsStarsDisplay { get; set; }
        public bool? IsWebsiteDisplay { get; set; }
        public bool? IsZodiaDisplay { get; set; }
        public bool? IsTrueNameDisplay { get; set; }

        //contact
        public string Address { get; set; }
        public string QQ { get; set; }
        public string MSN { get; set; }
        public string MobileNumber { get; set; }
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Display flags for the contact block, one per contact property above.
        /// </summary>
        public bool? IsAddressDisplay { get; set; }
        public bool? IsQQDisplay { get; set; }
        public bool? IsMSNDisplay { get; set; }
        public bool? IsMobileNumberDisplay { get; set; }
        public bool? IsPhoneNumberDisplay { get; set; }

        /// <summary>
        /// 所有游戏角色名
        /// </summary>
        public List<string> GameRoleName { get; set; }

        /// <summary>
        /// 第一个游戏角色名
        /// </summary>
        public string RoleName { get; set; }

        /// <summary>
        /// 第一个游戏角色的服务器
        /// </summary>
        public Server Server { get; set; }

        /// <summary>
        /// 第一个游戏角色的游戏
        /// </summary>
        public Game Game { get; set; }
    }
}

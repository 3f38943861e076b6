/*
 * Plain data row holding one user's profile: every item has a bool? display flag, and every field
 * except ID and UserId accepts null. AccountRepository.UpdateProfile turns each property except ID
 * and UserId into a column through coalesce, so a null there keeps the stored value.
 * UpdateBaseInfo instead writes its fields exactly as passed. Adding a property Foo makes
 * UpdateProfile emit Foo = coalesce(@Foo, Foo), so the table then needs a Foo column.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 用户详细资料；每项带一个是否显示的开关。
    /// </summary>
    public class Profile
    {
        /// <summary>
        /// AccountRepository.InsertUser sets this to the user's ID, and UpdateProfile matches rows
        /// by it.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// UppdateDefaultProfileAndContact_Userid copies ID into this column. GetProfileInfo and
        /// UpdateBaseInfo look rows up by it.
        /// </summary>
        public int UserId { get; set; }
        public string Gender { get; set; }
        public bool? IsGenderDisplay { get; set; }
        /// <summary>
        /// Nullable here, but UpdateBaseInfo takes a plain DateTime, so that path always writes a
        /// date.
        /// </summary>
        public DateTime? Birthday { get; set; }
        public bool? IsBirthdayDisplay { get; set; }
        public string Constellation { get; set; }
        public bool? IsConstellationDisplay { get; set; }
        public string Zodia { get; set; }
        public bool? IsZodiaDisplay { get; set; }
        public string BloodType { get; set; }
        public bool? IsBloodTypeDisplay { get; set; }
        public string Hometown { get; set; }
        public bool? IsHometownDisplay { get; set; }
        public string Location { get; set; }
        public bool? IsLocationDisplay { get; set; }
        public string Body { get; set; }
        public bool? IsBodyDisplay { get; set; }
        public string Emotional { get; set; }
        public bool? IsEmotionalDisplay { get; set; }
        public string DatingPurpose { get; set; }
        public bool? IsDatingPurposeDisplay { get; set; }
        public string CurrentStatus { get; set; }
        public bool? IsCurrentStatusDisplay { get; set; }
        public string Character { get; set; }
        public bool? IsCharacterDisplay { get; set; }
        public string Interests { get; set; }
        public bool? IsInterestsDisplay { get; set; }
        public string Games { get; set; }
        public bool? IsGamesDisplay { get; set; }
        public string Music { get; set; }
        public bool? IsMusicDisplay { get; set; }
        public string Books { get; set; }
        public bool? IsBooksDisplay { get; set; }
        public string Movie { get; set; }
        public bool? IsMovieDisplay { get; set; }
        public string Sports { get; set; }
        public bool? IsSportsDisplay { get; set; }
        public string Stars { get; set; }
        public bool? IsStarsDisplay { get; set; }
        public string Brand { get; set; }
        public bool? IsBrandDisplay { get; set; }
        public string Motto { get; set; }
        public bool? IsMottoDisplay { get; set; }
        public string SelfIntroduction { get; set; }
        public bool? IsSelfIntroductionDisplay { get; set; }
        public string Website { get; set; }
        public bool? IsWebsiteDisplay { get; set; }
        public string BarName { get; set; }
        public bool? IsBarNameDisplay { get; set; }
        public string BarTime { get; set; }
        public bool? IsBarTimeDisplay { get; set; }
        public string BarEvaluation { get; set; }
        public bool? IsBarEvaluationDisplay { get; set; }
        /// <summary>
        /// The name itself is User.TrueName; only its display flag lives on the profile.
        /// </summary>
        public bool? IsTrueNameDisplay { get; set; }
    }
}

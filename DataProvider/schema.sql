-- Tables of the data layer, one per entity; columns named as the entity's properties.
-- Loaded again by tools/prepare.sh and by the tests' fixture: it starts from an empty schema.
drop schema if exists public cascade;
create schema public;

create table Approve (
    ID serial primary key,
    FromUserID integer not null default 0,
    ToUserID integer not null default 0,
    Content text,
    SentDate timestamp not null default now(),
    Type smallint not null default 0,
    IsNew boolean not null default false,
    IsDeleted boolean not null default false,
    Operate integer not null default 0
);

create table Blog (
    ID serial primary key,
    UserId integer not null default 0,
    Title text,
    Content text,
    Access integer not null default 0,
    PublishDate timestamp not null default now(),
    UpdateDate timestamp not null default now(),
    ReadCount integer not null default 0,
    SourceLink text
);

create table BlogType (
    ID serial primary key,
    BlogId integer not null default 0,
    CId integer not null default 0,
    CType integer not null default 0,
    UpdateTime timestamp not null default now()
);

create table Comment (
    ID serial primary key,
    CId integer not null default 0,
    CIdType text,
    Content text,
    CreateTime timestamp not null default now(),
    UserId integer not null default 0,
    UserTrueName text,
    RoleName text
);

create table Contact (
    ID serial primary key,
    UserId integer not null default 0,
    Address text,
    IsAddressDisplay boolean,
    PhoneNumber text,
    IsPhoneNumberDisplay boolean,
    MobileNumber text,
    IsMobileNumberDisplay boolean,
    QQ text,
    IsQQDisplay boolean,
    MSN text,
    IsMSNDisplay boolean
);

create table Feed (
    ID serial primary key,
    UserId integer not null default 0,
    FromUserId integer not null default 0,
    FromUserTrueName text,
    CId integer not null default 0,
    Content text,
    Type integer not null default 0,
    Category integer not null default 0,
    CreateDate timestamp not null default now()
);

create table FriendGroup (
    ID serial primary key,
    UserId integer not null default 0,
    GroupName text
);

create table Friendship (
    ID serial primary key,
    UserId integer not null default 0,
    FriendId integer not null default 0,
    Note text,
    IsConfirmed boolean not null default false,
    CreateDate timestamp not null default now(),
    ConfirmDate timestamp not null default now()
);

create table Game (
    ID serial primary key,
    Name text,
    OfficeHome text,
    DownloadUrl text,
    Description text,
    GameIcon text,
    Rank integer not null default 0
);

create table GameArea (
    ID serial primary key,
    GameId integer not null default 0,
    Name text
);

create table GameRole (
    ID serial primary key,
    userId integer not null default 0,
    RoleName text,
    GameId integer not null default 0,
    ServerId integer not null default 0,
    OrgId integer,
    Remark text
);

create table HzPyDictionary (
    Id serial primary key,
    Hz text,
    Py text,
    KeyType integer not null default 0,
    UsedTimes integer not null default 0
);

create table IndividualPopedom (
    ID serial primary key,
    UserId integer not null default 0,
    Category integer not null default 0,
    Access integer not null default 0
);

create table Letter (
    ID serial primary key,
    FromID integer not null default 0,
    ToID integer not null default 0,
    subject text,
    content text,
    sendDate timestamp not null default now(),
    isNew boolean not null default false
);

create table Message (
    ID serial primary key,
    FromId integer not null default 0,
    ToId integer not null default 0,
    Subject text,
    Content text,
    Type integer not null default 0,
    SendDate timestamp not null default now(),
    ExpireDate timestamp not null default now(),
    IsNew boolean not null default false,
    IsDelete boolean not null default false
);

create table MessageBoard (
    ID serial primary key,
    FromUser integer not null default 0,
    ToId integer not null default 0,
    MsgBoardType integer not null default 0,
    Content text,
    SentDate timestamp not null default now(),
    IsNew boolean not null default false
);

create table Module (
    ID serial primary key,
    Name text,
    Icon text,
    Type integer not null default 0,
    Description text,
    EntryPoint text
);

create table Org (
    ID serial primary key,
    Name text,
    Description text,
    Announcements text,
    Status text,
    Logo text,
    Url text,
    Creator integer not null default 0,
    CreateDate timestamp not null default now()
);

create table OrgContact (
    ID serial primary key,
    OrgId integer not null default 0,
    QQ text,
    YY text,
    Email text
);

create table OrgFriendship (
    ID serial primary key,
    OrgId integer not null default 0,
    OrgFriendId integer not null default 0,
    IsConfirmed boolean not null default false,
    CreateDate timestamp not null default now()
);

create table OrgGameMap (
    ID serial primary key,
    OrgId integer not null default 0,
    GameId integer not null default 0,
    GameName text,
    CreateDate timestamp not null default now()
);

create table OrgPopedom (
    ID serial primary key,
    OrgId integer not null default 0,
    UserId integer not null default 0,
    Category integer not null default 0,
    Access integer not null default 0
);

create table OrgServerMap (
    ID serial primary key,
    OrgId integer not null default 0,
    OrgName text,
    ServerId integer not null default 0,
    ServerName text
);

create table Photo (
    ID serial primary key,
    UserId integer not null default 0,
    FullPath text,
    CreateDate timestamp not null default now()
);

create table Profile (
    ID serial primary key,
    UserId integer not null default 0,
    Gender text,
    IsGenderDisplay boolean,
    Birthday timestamp,
    IsBirthdayDisplay boolean,
    Constellation text,
    IsConstellationDisplay boolean,
    Zodia text,
    IsZodiaDisplay boolean,
    BloodType text,
    IsBloodTypeDisplay boolean,
    Hometown text,
    IsHometownDisplay boolean,
    Location text,
    IsLocationDisplay boolean,
    Body text,
    IsBodyDisplay boolean,
    Emotional text,
    IsEmotionalDisplay boolean,
    DatingPurpose text,
    IsDatingPurposeDisplay boolean,
    CurrentStatus text,
    IsCurrentStatusDisplay boolean,
    Character text,
    IsCharacterDisplay boolean,
    Interests text,
    IsInterestsDisplay boolean,
    Games text,
    IsGamesDisplay boolean,
    Music text,
    IsMusicDisplay boolean,
    Books text,
    IsBooksDisplay boolean,
    Movie text,
    IsMovieDisplay boolean,
    Sports text,
    IsSportsDisplay boolean,
    Stars text,
    IsStarsDisplay boolean,
    Brand text,
    IsBrandDisplay boolean,
    Motto text,
    IsMottoDisplay boolean,
    SelfIntroduction text,
    IsSelfIntroductionDisplay boolean,
    Website text,
    IsWebsiteDisplay boolean,
    BarName text,
    IsBarNameDisplay boolean,
    BarTime text,
    IsBarTimeDisplay boolean,
    BarEvaluation text,
    IsBarEvaluationDisplay boolean,
    IsTrueNameDisplay boolean
);

create table Server (
    ID serial primary key,
    Name text,
    GameId integer not null default 0,
    AreaId integer not null default 0
);

create table ServerNews (
    ID serial primary key,
    cID integer not null default 0,
    TagID integer not null default 0,
    TagType integer not null default 0,
    ServerID integer not null default 0,
    UserID integer not null default 0,
    Title text,
    Content text,
    Access integer not null default 0,
    UpdateDate timestamp not null default now()
);

create table Shared (
    ID serial primary key,
    SourceId integer not null default 0,
    Type integer not null default 0,
    Title text,
    Content text,
    FromUserId integer not null default 0,
    FromUserName text,
    FirstUserId integer not null default 0,
    FirstUserName text,
    SharedDate timestamp not null default now()
);

create table Suggestion (
    ID serial primary key,
    UserId integer not null default 0,
    Contents text
);

create table Tag (
    ID serial primary key,
    Name text unique
);

create table TagRelation (
    ID serial primary key,
    TagID integer not null default 0,
    TagableID integer not null default 0,
    TagType integer not null default 0,
    UpdateTime timestamp not null default now()
);

-- The system tags (a TagRelation of TagType.System = 3): 热门 marks a recommended blog
-- (BlogService.GetBlogByOrgId), 图片, 视频 and 新闻 are the default tags of TagService.GetDefaultTag.
insert into Tag (Name) values ('热门'), ('图片'), ('视频'), ('新闻');
insert into TagRelation (TagID, TagType) select ID, 3 from Tag order by ID;

create table Users (
    ID serial primary key,
    Email text,
    Password text,
    TrueName text,
    Status integer not null default 0,
    CreateDate timestamp not null default now(),
    LastLoginDate timestamp,
    IsOnline boolean not null default false,
    CurrentMood text,
    CurrentMoodUpdateTime timestamp not null default now(),
    BlogSource text,
    RssAddress text,
    JoinOrgTime timestamp,
    RoleName text,
    AvatarUpdateTime timestamp
);

create table UserCustomTag (
    ID serial primary key,
    UserID integer not null default 0,
    TagID integer not null default 0
);

create table UserGameMap (
    ID serial primary key,
    UserId integer not null default 0,
    GameId integer not null default 0,
    GameName text,
    GameIcon text
);

create table UserModuleMap (
    ID serial primary key,
    UserId integer not null default 0,
    ModuleId integer not null default 0
);

create table UserOrgMap (
    ID serial primary key,
    UserId integer not null default 0,
    OrgId integer not null default 0,
    RoleId integer not null default 0,
    State integer not null default 0,
    JoinOrgTime timestamp not null default now()
);

create table UserStatus (
    ID serial primary key,
    UserId integer not null default 0,
    Content text,
    UpdateTime timestamp not null default now()
);

create table VerifyCode (
    ID serial primary key,
    UserId integer not null default 0,
    CodeType integer not null default 0,
    Code text,
    CreateDate timestamp not null default now(),
    SendDate timestamp not null default now(),
    ExpireDate timestamp not null default now()
);

create table Visited (
    ID serial primary key,
    UserId integer not null default 0,
    UserName text,
    VisitedUserID integer not null default 0,
    VisitedUserName text,
    CId integer not null default 0,
    CIdType integer not null default 0,
    VisitedTime timestamp not null default now()
);

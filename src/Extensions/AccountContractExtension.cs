/*
 * Converts a data-entity User into an AccountContract business object. It copies the account
 * fields first, then the profile and contact fields when those related objects exist. It then
 * takes the first game role's name, server and game, but only if the role collection is already
 * loaded. An ObjectDisposedException while reading related objects is caught, so the contract
 * keeps whatever was copied before it. The one-argument overload defaults to Load.Lazy, and the
 * UserOrgMap overload validates the map and its user before handing off to the same conversion.
 */
using System;
using System.Linq;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.Core.Validations;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;
using System.Collections.Generic;
using RenneDor.Dornevik.TemplateEngine;

namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    public static class AccountContractExtension
    {
		public static AccountContract ConverToAccountContract(this User user)
		{
			return ConverToAccountContract(user, Load.Lazy);
		}

        public static AccountContract ConverToAccountContract(this User user, Load loadWay)
        {
            user.IsNullValidate();

            #region
            AccountContract ac = new AccountContract();
            
            //Related to DB operations
            ac.ID = user.ID;
            ac.Email = user.Email;
            ac.Password = user.Password;

            // The stored status is cast straight to MembershipStatus, so a number outside the
            // enum's named members comes through as an undefined enum value rather than failing.
            ac.Status = (MembershipStatus)user.Status;
            ac.CreateDate = user.CreateDate;
            
            //Self define properties
            ac.TrueName = user.TrueName;   
            ac.StatusSetting = user.CurrentMood;
            ac.UpdateStatusTime = user.CurrentMoodUpdateTime;
            // A null last-login date becomes the local time at conversion, so a user with no
            // recorded login reports the moment this method ran.
            ac.LastLoginDate = user.LastLoginDate.HasValue ? user.LastLoginDate.Value : DateTime.Now;
            ac.BlogSource = user.BlogSource;
            ac.RssAddress = user.RssAddress;
            ac.IsOnline = user.IsOnline;

            //profile and contact info
			try
			{
				// Profile and Contact are copied inside one try block. If an
				// ObjectDisposedException is thrown partway, the fields already assigned stay set,
				// the rest keep their defaults, Contact is skipped if the failure happened in
				// Profile, and the game-role block below still runs.
				if (user.Profile != null)
				{
					ac.Hometown = user.Profile.Hometown;
					ac.Gender = user.Profile.Gender;
					ac.BarEvaluation = user.Profile.BarEvaluation;
					ac.BarName = user.Profile.BarName;
					ac.BarTime = user.Profile.BarTime;
					ac.Birthday = user.Profile.Birthday;
					ac.BloodType = user.Profile.BloodType;
					ac.Body = user.Profile.Body;
					ac.Books = user.Profile.Books;
					ac.Brand = user.Profile.Brand;
					ac.Character = user.Profile.Character;
					ac.Constellation = user.Profile.Constellation;
					ac.CurrentStatus = user.Profile.CurrentStatus;
					ac.DatingPurpose = user.Profile.DatingPurpose;
					ac.Emotional = user.Profile.Emotional;
					ac.Games = user.Profile.Games;
					ac.Interests = user.Profile.Interests;
					ac.Location = user.Profile.Location;
					ac.Motto = user.Profile.Motto;
					ac.Movie = user.Profile.Movie;
					ac.Music = user.Profile.Music;
					ac.SelfIntroduction = user.Profile.SelfIntroduction;
					ac.Sports = user.Profile.Sports;
					ac.Stars = user.Profile.Stars;
					ac.Website = user.Profile.Website;
					ac.Zodia = user.Profile.Zodia;
					ac.IsBarEvaluationDisplay = user.Profile.IsBarEvaluationDisplay;
					ac.IsBarNameDisplay = user.Profile.IsBarNameDisplay;
					ac.IsBarTimeDisplay = user.Profile.IsBarTimeDisplay;
					ac.IsBirthdayDisplay = user.Profile.IsBirthdayDisplay;
					ac.IsBloodTypeDisplay = user.Profile.IsBloodTypeDisplay;
					ac.IsBodyDisplay = user.Profile.IsBodyDisplay;
					ac.IsBooksDisplay = user.Profile.IsBooksDisplay;
					ac.IsBrandDisplay = user.Profile.IsBrandDisplay;
					ac.IsCharacterDisplay = user.Profile.IsCharacterDisplay;
					ac.IsConstellationDisplay = user.Profile.IsConstellationDisplay;
					ac.IsCurrentStatusDisplay = user.Profile.IsCurrentStatusDisplay;
					ac.IsDatingPurposeDisplay = user.Profile.IsDatingPurposeDisplay;
					ac.IsEmotionalDisplay = user.Profile.IsEmotionalDisplay;
					ac.IsGamesDisplay = user.Profile.IsGamesDisplay;
					ac.IsGenderDisplay = user.Profile.IsGenderDisplay;
					ac.IsHometownDisplay = user.Profile.IsHometownDisplay;
					ac.IsInterestsDisplay = user.Profile.IsInterestsDisplay;
					ac.IsLocationDisplay = user.Profile.IsLocationDisplay;
					ac.IsMottoDisplay = user.Profile.IsMottoDisplay;
					ac.IsMovieDisplay = user.Profile.IsMovieDisplay;
					ac.IsMusicDisplay = user.Profile.IsMusicDisplay;
					ac.IsSelfIntroductionDisplay = user.Profile.IsSelfIntroductionDisplay;
					ac.IsSportsDisplay = user.Profile.IsSportsDisplay;
					ac.IsStarsDisplay = user.Profile.IsStarsDisplay;
					ac.IsWebsiteDisplay = user.Profile.IsWebsiteDisplay;
					ac.IsZodiaDisplay = user.Profile.IsZodiaDisplay;
					ac.IsTrueNameDisplay = user.Profile.IsTrueNameDisplay;
				}

				if (user.Contact != null)
				{
					ac.Address = user.Contact.Address;
					ac.IsAddressDisplay = user.Contact.IsAddressDisplay;
					ac.QQ = user.Contact.QQ;
					ac.IsQQDisplay = user.Contact.IsQQDisplay;
					ac.MSN = user.Contact.MSN;
					ac.IsMSNDisplay = user.Contact.IsMSNDisplay;
					ac.MobileNumber = user.Contact.MobileNumber;
					ac.IsMobileNumberDisplay = user.Contact.IsMobileNumberDisplay;
					ac.PhoneNumber = user.Contact.PhoneNumber;
					ac.IsPhoneNumberDisplay = user.Contact.IsPhoneNumberDisplay;
				}
			}
			catch (ObjectDisposedException)
			{
			}

			// HasLoadedOrAssignedValues tests the LINQ to SQL EntitySet without enumerating it, so
			// only roles already in memory are used and no deferred load is triggered here.
			if (user.GameRole.HasLoadedOrAssignedValues)
			{
				// GameRoleName must already be a list, because AddRange is called on it. Role
				// names are appended in the collection's enumeration order.
				ac.GameRoleName.AddRange(user.GameRole.Select(p => p.RoleName).ToList());
				if (ac.GameRoleName != null && ac.GameRoleName.Count > 0)
				{
					// With roles named "A" then "B", GameRoleName holds both names and RoleName
					// becomes "A".
					ac.RoleName = ac.GameRoleName.First();
				}
				try
				{
					// Server and Game also come from the first role, and the Count() checks keep
					// First() from throwing on an empty set. If reading either one throws
					// ObjectDisposedException, both are reset to null, even when Server was read
					// successfully.
					if (user.GameRole.Select(p => p.Server).Count() > 0)
					{
						ac.Server = user.GameRole.Select(p => p.Server).First();
					}
					if (user.GameRole.Select(p => p.Game).Count() > 0)
					{
						ac.Game = user.GameRole.Select(p => p.Game).First();
					}
				}
				catch (ObjectDisposedException)
				{
					ac.Server = null;
					ac.Game = null;
				}
			}

            // The eager branch re-reads a subset of profile and contact fields already copied
            // above. It sits outside any try, so an ObjectDisposedException here reaches the
            // caller.
            if (loadWay == Load.Eager)
			{
				if(user.Profile!=null)
				{
					ac.Hometown = user.Profile.Hometown;
					ac.Gender = user.Profile.Gender;
					ac.Birthday = user.Profile.Birthday;
					ac.Website = user.Profile.Website;
				}
				if(user.Contact!=null)
				{
					ac.QQ = user.Contact.QQ;
					ac.MSN = user.Contact.MSN;
					ac.PhoneNumber = user.Contact.PhoneNumber;
				}
            }
            #endregion
            return ac;
        }
        
        /// <summary>
        /// The result is purely the mapped user's contract; nothing from the organization mapping
        /// is added.
        /// </summary>
        public static AccountContract ConverToAccountContract(this UserOrgMap map, Load loadWay)
        {
            map.IsNullValidate();
            map.User.IsNullValidate();

            return map.User.ConverToAccountContract(loadWay);
        }
    }
}

/*
 * Sends and manages private letters. Sending turns a comma-separated list of recipient ids into
 * one Letter per recipient, with a URL-decoded title and content, and hands them all to
 * ILetterRepository in a single batch. The other methods pass the account's id, box type, paging
 * values or letter ids through to the repository, and the single-id overloads wrap their id in a
 * one-element array.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using System.Web;

namespace RenneDor.Dornevik.BusinessServices
{
    public class LetterService
    {
        private readonly ILetterRepository letterRepository;

        public LetterService()
            : base()
        { }

        public LetterService(ILetterRepository letterRepository) : base()
        {
            this.letterRepository = letterRepository;
        }

        public virtual void SendLetter(AccountContract sender, string toId, string content)
        {
            // Makes a title from the start of the letter: at most 45 decoded characters with "..."
            // always added. A 60-character text gives 45 characters plus "...", 48 in all, and a
            // 10-character text still ends in "...".
            string text = HttpUtility.UrlDecode(content);
            string title = text.Substring(0, (text.Length) <= 45 ? text.Length : 45) + "...";
            // Trim only removes leading whitespace here, because the string always ends in "...".
            string trimmedTitle = title.Trim();//将首尾空格去除
            // The title is encoded again because the overload decodes both title and content;
            // content is passed still encoded for the same reason.
            SendLetter(sender, toId, HttpUtility.UrlEncode(trimmedTitle), content);
        }

        public virtual void SendLetter(AccountContract sender, string toId, string title, string content)
        {
            title = HttpUtility.UrlDecode(title);
            content = HttpUtility.UrlDecode(content);
            List<Letter> letters = new List<Letter>();

            // "3,5" yields letters to 3 and 5. int.Parse throws FormatException on any empty or
            // non-numeric piece, such as the end of "3,", and since nothing is saved until after
            // the loop, no letter is sent in that case.
            foreach (string id in toId.Split(','))
            {
                Letter letter = new Letter()
                {
                    FromID = sender.ID,
                    ToID = int.Parse(id),
                    subject = title,
                    content = content,
                    sendDate = DateTime.Now,
                    isNew = true
                };
                letters.Add(letter);
            }
            
            // The whole batch is saved in one repository call.
            letterRepository.SendLetter(letters);
        }

        /// <summary>
        /// 返回当前User的邮件总数
        /// </summary>
        /// <param name="currentUser"></param>
        /// <param name="boxType"></param>
        /// <returns></returns>
        public virtual int GetTotalCount(AccountContract currentUser, LetterBoxType boxType)
        {
            return letterRepository.GetTotalLetterCount(currentUser.ID, boxType);
        }


        public virtual int GetNewLetterCount(AccountContract user)
        {
            return letterRepository.GetNewLetterCount(user.ID);
        }


        public virtual List<Letter> GetLetter(AccountContract currentUser, LetterBoxType boxType,int startIndex,int takeCount)
        {
            return letterRepository.GetLetter(currentUser.ID, boxType,startIndex,takeCount);
        }

        public virtual List<Letter> GetLetter(AccountContract currentUser, LetterBoxType boxType)
        {
            return letterRepository.GetLetter(currentUser.ID, boxType);
        }

        public virtual void DeleteLetter(int[] letterIds)
        {
            letterRepository.DeleteLetter(letterIds);
        }

        public virtual void DeleteLetter(int letterId)
        {
            letterRepository.DeleteLetter(new int[] { letterId });
        }

        public virtual void ChangeReadState(int letterId, ReadState readState)
        {
            // ReadState is passed to the repository as its integer value.
            letterRepository.ChangeLetterState(new int[] { letterId }, (int)readState);
        }

        public virtual void ChangeReadState(int[] letterIds, ReadState readState)
        {
            letterRepository.ChangeLetterState(letterIds, (int)readState);
        }
    }
}

/*
 * Answers privacy questions for one user's content by combining two repositories: the auth
 * repository stores a numeric access value per user and category, and the friend repository says
 * whether two users are friends. GetAccessPopedom and GetAuthorizeAccessOfIndex both read the
 * value stored for the user being viewed (friendID), not for the visitor, and then weigh it
 * against friendship and identity. InitialAuth writes the starting rows that UpdateAuth later
 * changes.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider;

namespace RenneDor.Dornevik.BusinessServices
{
    public class AuthorizeService
    {
        private readonly IAuthRepository authRepository;

        private readonly IFriendRepository friendRepository;

        public AuthorizeService() { }

        public AuthorizeService(IAuthRepository authRepository, IFriendRepository friendRepository)
        {
            this.authRepository = authRepository;

            this.friendRepository = friendRepository;
        }

        /// <summary>
        /// {zh-chs}获得权限{/zh-chs}
        /// {zh-cht}獲得權限{/zh-cht}
        /// </summary>
        /// <param name="userid">{zh-chs}用户ID{/zh-chs}{zh-cht}用戶ID{/zh-cht}</param>
        /// <returns>{zh-chs}权限列表{/zh-chs}{zh-cht}權限列表{/zh-cht}</returns>
        public List<IndividualPopedom> GetAuth(int userid)
        {
            return authRepository.GetAuth(userid);
        }

        /// <summary>
        /// {zh-chs}建立某个用户初始化权限列表{/zh-chs}{zh-cht}建立某個用戶初始化權限列表{/zh-cht}
        /// </summary>
        /// <param name="userid">{zh-chs}用户ID{/zh-chs}{zh-cht}用戶ID{/zh-cht}</param>
        /// <returns></returns>
        public void InitialAuth(int userid)
        {
            //没有指定的话，都默认开放
            authRepository.AddAuth(userid, 1, 0);
            // Adds one entry for each category number 1 through 7, each with access value 0. The
            // numbers are plain ints, so they must stay in step with the AuthCategory values that
            // GetAccessPopedom passes to the repository. What a second call for the same user does
            // depends on the repository's AddAuth.
            authRepository.AddAuth(userid, 2, 0);
            authRepository.AddAuth(userid, 3, 0);
            authRepository.AddAuth(userid, 4, 0);
            authRepository.AddAuth(userid, 5, 0);
            authRepository.AddAuth(userid, 6, 0);
            authRepository.AddAuth(userid, 7, 0);
        }

        /// <summary>
        /// {zh-chs}更新某种权限的权限值{/zh-chs}{zh-cht}更新某種權限的權限值{/zh-cht}
        /// </summary>
        /// <param name="userid">{zh-chs}用户ID{/zh-chs}{zh-cht}用戶ID{/zh-cht}</param>
        /// <param name="Category">{zh-chs}权限类型{/zh-chs}{zh-cht}權限類型{/zh-cht}</param>
        /// <param name="Access">{zh-chs}权限类型的值{/zh-chs}{zh-cht}權限類型的值{/zh-cht}</param>
        /// <returns>{zh-chs}成功(true)/失败(false){/zh-chs}{zh-cht}成功(true)/失敗(false){/zh-cht}</returns>
        public bool UpdateAuth(int userid, int Category, int Access)
        {

            return authRepository.UpdateAuth(userid, Category, Access);

        }

        /// <summary>
        /// {zh-chs}取得内容是否对此访问者是否可见{/zh-chs}{zh-cht}取得內容是否對此訪問者是否可見{/zh-cht}
        /// </summary>
        /// <param name="pdCategory">{zh-chs}权限类型,参见Enumeration.AuthCategory{/zh-chs}{zh-cht}權限類型,參見Enumeration.AuthCategory{/zh-cht}</param>
        /// <param name="myID">{zh-chs}访问者id{/zh-chs}{zh-cht}訪問者id{/zh-cht}</param>
        /// <param name="friendID">{zh-chs}要访问的用户id{/zh-chs}{zh-cht}要訪問的用戶id{/zh-cht}</param>
        /// <returns>{zh-chs}该页面结果(true)或者该对象(false){/zh-chs}{zh-cht}該頁面結果(true)或者該對象(false){/zh-cht}</returns>
        public virtual bool GetAccessPopedom(AuthCategory pdCategory, int myID, int friendID)
        {
            //@{zh_chs}是否好友{/zh_chs}
            var isfriend = friendRepository.IsFriend(myID, friendID);

            //当关系组件这个权限的时候单独设置
            if (AuthCategory.PrivacyCategoryRelation == pdCategory && isfriend)
            {
                // For the relation category, friends are refused before the stored setting is
                // read. A visitor who is not a friend goes on to the switch like any other
                // category.
                return false;
            }

            // Stored values are compared as ints against PrivacyType. A value that matches none of
            // the three cases leaves the switch and falls through to the final return true.
            switch (authRepository.GetAccessPopedom(pdCategory, friendID))
            {
                //@{zh_chs}开放{/zh_chs}
                case (int)PrivacyType.PUBLIC:
                    return true;

                //@{zh_chs}好友之间公开{/zh_chs}
                case (int)PrivacyType.FRIENDS:
                    // Example: the owner is 9 and the stored value is FRIENDS; visitor 5, not a
                    // friend, gets false; the owner viewing himself (myID 9) gets true.
                    return isfriend || myID == friendID;
                //@{zh_chs}仅自己可见{/zh_chs}
                case (int)PrivacyType.SELF:
                    // Only the owner may see it.
                    return myID == friendID;
            }
            //默认开放
            return true;
        }

        /// <summary>
        /// {zh-chs}字典项：0-完全开放 1-完全关闭 2-好友可浏览{/zh-chs}{zh-cht}字典項：0-完全開放 1-完全關閉 2-好友可瀏覽{/zh-cht}
        /// </summary>
        /// <param name="myID">{zh-chs}访问者ID{/zh-chs}{zh-cht}訪問者ID{/zh-cht}</param>
        /// <param name="friendID">{zh-chs}被访问者ID{/zh-chs}{zh-cht}被訪問者ID{/zh-cht}</param>
        /// <returns>
        ///{zh-chs} 0-不可浏览, 1-好友可浏览, 2-完全开放{/zh-chs}
        ///{zh-cht} 0-不可瀏覽, 1-好友可瀏覽, 2-完全開放{/zh-cht}
        /// </returns>
        public virtual int GetAuthorizeAccessOfIndex(int myID, int friendID)
        {
            // Only the information category decides the index result.
            var access = authRepository.GetAccessPopedom(AuthCategory.PrivacyCategoryInformation, friendID);
            var isfriend = friendRepository.IsFriend(myID, friendID);

            // SELF yields 0 without comparing myID with friendID, so the owner viewing his own
            // index also gets 0 here.
            if ((int)PrivacyType.SELF == access)
            {
                return 0;
            }
            else if ((int)PrivacyType.FRIENDS == access && !isfriend)
            {
                return 1;
            }
            else
            {
                // Reached for PUBLIC, for FRIENDS when the visitor is a friend, and for any stored
                // value outside these cases.
                return 2;
            }
        }
    }
}

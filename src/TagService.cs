/*
 * Manages tags and their links to items and users. Tag names become IDs through
 * ITagRepository.AddTag, and those IDs are then tied to items through ITagRelationRepository or to
 * users through IUserCustomTagRepository; server-news rows are read and deleted as blog-tag links.
 * Comma-separated name and ID strings from callers are split and checked by the two private
 * CheckAndBulid overloads before any write. GetDefaultTag picks one of three fixed tag names from
 * the content, and GetTagRelation uses it to build an unsaved relation. The service keeps no state
 * besides its four repositories.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.BusinessServices.Extensions;
using System.Linq;
using System.Web.UI;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using System;
using RenneDor.Dornevik.Core.Web.Utils;

namespace RenneDor.Dornevik.BusinessServices
{
    public class TagService
    {
        private readonly ITagRelationRepository _tagRelationRepository;
        private readonly ITagRepository _tagRepository;
        private readonly IUserCustomTagRepository _userCustomeTagRepository;

        /// <summary>
        /// Server-news rows also serve as blog-tag links: GetTagsByBlogID reads them and
        /// DeleteTag(int) deletes them.
        /// </summary>
        private readonly IServerNewsRepository serverNewsRepository;

        /// <summary>
        /// Leaves all four repositories null, so any method that touches a repository throws
        /// NullReferenceException; among the public methods, only GetDefaultTag works.
        /// </summary>
        public TagService()
        {
        }

        public TagService(ITagRelationRepository tagRelationRepository, ITagRepository tagRepository,
            IUserCustomTagRepository userCustomeTagRepository, IServerNewsRepository serverNewsRepository)
        {
            _tagRelationRepository = tagRelationRepository;
            _tagRepository = tagRepository;
            _userCustomeTagRepository = userCustomeTagRepository;

            this.serverNewsRepository = serverNewsRepository;
        }

        /// <summary>
        /// Get Tags By BlogID
        /// </summary>
        /// <param name="blogID"></param>
        /// <returns></returns>
        public List<TagContract> GetTagsByBlogID(int blogID)
        {
            // Reads the blog's server-news rows of TagType.Blog, then loads the Tag rows they
            // point to.
            List<ServerNews> newsList = serverNewsRepository.GetTagIDByBlogID(blogID, (int)TagType.Blog);
            List<Tag> tagList = _tagRepository.GetTagsByNews(newsList);
            List<TagContract> contractList = new List<TagContract>();
            // Pairs each tag with every news row of the same TagID. A tag linked twice yields two
            // contracts, each carrying its own news row ID as DocTagRelationId. The nested loop
            // costs tags times rows.
            foreach (Tag tag in tagList)
            {
                foreach (ServerNews s in newsList)
                {
                    if (tag.ID == s.TagID)
                    {
                        contractList.Add(new TagContract
                        {
                            TagId = tag.ID,
                            TagName = tag.Name,
                            DocTagRelationId = s.ID
                        });
                    }
                }
            }
            return contractList;
        }

        /// <summary>
        /// 获得Tag
        /// </summary>
        /// <param name="tagableId">id</param>
        /// <param name="tagType">tag所属类型（资讯，考试，群组...）</param>
        /// <returns>Tag列表</returns>
        public virtual List<TagContract> GetTag(int tagableId, TagType tagType)
        {
            var result = new List<TagRelation>();
            // TagType.None means any type, so all of the item's relations are returned instead of
            // those of one type.
            if (tagType == TagType.None)
            {
                result = _tagRelationRepository.GetAllTagRelation(tagableId);
            }
            else
            {
                result = _tagRelationRepository.GetTagRelation(tagableId, (int)tagType);
            }

            return result.ConvertToTagContract();
        }

        /// <summary>
        /// Gets the tag.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <returns></returns>
        public virtual List<TagContract> GetTag(int userId)
        {
            return _userCustomeTagRepository.GetUserCustomTag(userId).ConvertToTagContract();

        }
        /// <summary>
        /// 根据Tag名称获得Tag.
        /// </summary>
        /// <param name="tagName">Tag名称.</param>
        /// <returns></returns>
        public virtual Tag GetTag(string tagName)
        {
            return _tagRepository.GetTagByName(tagName);
        }

        /// <summary>
        /// 根据Tag名称获得TagId.
        /// </summary>
        /// <param name="tagName">Tag名称.</param>
        /// <returns></returns>
        public virtual int? GetTagIdByName(string tagName)
        {
            return _tagRepository.GetTagIdByName(tagName);
        }

        /// <summary>
        /// 获得默认Tag，如果内容包含图片，则显示图片，否则显示新闻
        /// </summary>
        /// <param name="content"></param>
        /// <param name="tagName"></param>
        public virtual void GetDefaultTag(string content, out string tagName, out TagType tagType)
        {
            // The checks run in the order image, video, news, so content holding both an image and
            // a video gets the image tag.
            if (StringUtils.GetImgUrl(content).Count > 0)
            {
                // Each tag name ends in a comma, which CheckAndBulid trims before splitting, so
                // the result can be passed straight to AddTag.
                tagName = "图片,";
                tagType = TagType.Image;
            }
            else if (StringUtils.GetVideoUrl(content).Count > 0)
            {
                tagName = "视频,";
                tagType = TagType.Video;
            }
            else
            {
                tagName = "新闻,";
                tagType = TagType.News;
            }
        }

        /// <summary>
        /// 添加tag
        /// </summary>
        /// <param name="tagName">tag名称，多个tag用','分隔</param>
        /// <param name="tagableId">tagrelation的appid</param>
        /// <param name="tagType">tag所属类型（资讯，考试，群组...）</param>
        /// <returns></returns>
        public virtual List<int> AddTag(string tagName, int tagableId, TagType tagType)
        {
            var tagIdList = new List<int>();
            List<string> tagNameList;
            // An empty input, or an empty name between commas, returns an empty list and adds
            // nothing.
            if (!CheckAndBulid(tagName, out tagNameList))
                return tagIdList;

            foreach (var t in tagNameList)
            {
                // AddTag returns a nullable ID that is read with .Value, which throws
                // InvalidOperationException if it is null; the IDs come back in the same order as
                // the names.
                tagIdList.Add(_tagRepository.AddTag(t).Value);
            }

            return tagIdList;
        }
        /// <summary>
        /// 添加customtag
        /// </summary>
        /// <param name="tagName">tag名称</param>
        /// <param name="userId">userId</param>
        /// <returns></returns>
        public virtual bool AddTag(string tagName, int userId)
        {
            List<string> tagNameList;
            // Returns false with no writes when the string is empty or holds an empty entry;
            // otherwise each name is added as a tag and linked to the user, and true is returned.
            if (!CheckAndBulid(tagName, out tagNameList))
                return false;

            int? tagId;
            foreach (var n in tagNameList)
            {
                tagId = _tagRepository.AddTag(n);
                // Each tag is linked as soon as it is added, so a failure midway leaves the
                // earlier links in place.
                _userCustomeTagRepository.AddShip(userId, tagId.Value);
            }
            return true;
        }

        /// <summary>
        /// 更新tag.
        /// </summary>
        /// <param name="tagName">Tag名称.</param>
        /// <param name="docTagRelationId">Tag关系Id.</param>
        /// <returns></returns>
        public virtual bool UpdateTagRelationTag(string tagName, string docTagRelationId)
        {
            List<string> tagNameList;
            List<string> tagIdList;
            // Names and relation IDs are paired by position: names "a,b" with IDs "7,9" point
            // relation 7 at tag a's ID and relation 9 at tag b's.
            if (!CheckAndBulid(tagName, docTagRelationId, out tagNameList, out tagIdList))
                return false;

            //add new tag and reset TagId
            var tagIds = new List<int>();
            foreach (var t in tagNameList)
            {
                // All tags are created or fetched before any relation is updated. The two lists
                // have equal length because CheckAndBulid removes "null" entries from both
                // together.
                tagIds.Add(_tagRepository.AddTag(t).Value);
            }
            for (var i = 0; i < tagIdList.Count; i++)
            {
                // int.Parse throws FormatException on a non-numeric relation ID, and relations
                // updated before it stay changed.
                _tagRelationRepository.UpdateTagRelation(int.Parse(tagIdList[i]), tagIds[i]);
            }
            return true;
        }

        /// <summary>
        /// 更新cutom tag.
        /// </summary>
        /// <param name="tagName">Tag名称.</param>
        /// <param name="userTagRelationId">Tag关系Id.</param>
        /// <returns></returns>
        public virtual bool UpdateUserCustomTag(string tagName, string userTagRelationId)
        {
            List<string> tagNameList;
            List<string> tagIdList;
            if (!CheckAndBulid(tagName, userTagRelationId, out tagNameList, out tagIdList))
                return false;

            //add new tag and reset TagId
            var tagIds = new List<int>();
            foreach (var t in tagNameList)
            {
                tagIds.Add(_tagRepository.AddTag(t).Value);
            }
            for (var i = 0; i < tagIdList.Count; i++)
            {
                // Uses the same positional pairing as UpdateTagRelationTag, but against user-tag
                // links.
                _userCustomeTagRepository.UpdateShip(int.Parse(tagIdList[i]), tagIds[i]);
            }
            return true;
        }

        /// <summary>
        /// 删除Tag.
        /// </summary>
        /// <param name="tagableId">id.</param>
        /// <param name="type">类型.</param>
        public virtual void DeleteTag(int tagableId, TagType type)
        {
            _tagRelationRepository.DeleteTagRelationById(tagableId, (int)type);
        }

        /// <summary>
        /// Deletes the tag relation by able ID.
        /// </summary>
        /// <param name="tagableId">The tagable id.</param>
        public virtual void DeleteTagRelationByAbleId(int tagableId)
        {
            _tagRelationRepository.DeleteTagRelationByAbleId(tagableId);
        }

        /// <summary>
        /// 删除Tag.
        /// </summary>
        /// <param name="tagRelationId">The tag relation id.</param>
        /// <returns></returns>
        public virtual bool DeleteTag(int tagRelationId)
        {
            // Deletes a server-news row by ID; GetTagsByBlogID returns these IDs as
            // DocTagRelationId.
            return serverNewsRepository.Delete(tagRelationId);
        }

        /// <summary>
        /// Deletes the cusrom tag.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="tagId">The tag id.</param>
        /// <returns></returns>
        public virtual bool DeleteCusromTag(int userId, int tagId)
        {
            return _userCustomeTagRepository.DelShip(userId, tagId);
        }

        /// <summary>
        /// Deletes the cusrom tag.
        /// </summary>
        /// <param name="userTagRelationId">The user tag relation id.</param>
        public virtual void DeleteCusromTag(int userTagRelationId)
        {
            _userCustomeTagRepository.DelShip(userTagRelationId);
        }

        #region Tag关系信息管理

        /// <summary>
        /// 检查并构建.
        /// </summary>
        /// <param name="namesStr">names字符串.</param>
        /// <param name="idsStr">ids字符串.</param>
        /// <param name="nameList"></param>
        /// <param name="idList"></param>
        /// <returns></returns>
        private bool CheckAndBulid(string namesStr, string idsStr, out List<string> nameList, out List<string> idList)
        {
            // Both lists start empty so the out parameters are set even on an early return.
            nameList = new List<string>();
            idList = new List<string>();
            if (string.IsNullOrEmpty(namesStr) || string.IsNullOrEmpty(idsStr))
                return false;

            // Trailing commas are removed before splitting, so "a,b," gives two names, while an
            // inner empty entry such as "a,,b" makes the method fail.
            var names = namesStr.Trim().TrimEnd(',');
            nameList = names.Split(',').ToList();

            var ids = idsStr.Trim().TrimEnd(',');
            idList = ids.Split(',').ToList();

            // The counts must match so that names and IDs can be paired by index.
            if (nameList.Count != idList.Count) return false;

            for (var i = 0; i < nameList.Count; i++)
            {
                if (string.IsNullOrEmpty(nameList[i]) || string.IsNullOrEmpty(idList[i]))
                {
                    return false;
                }
                // Pairs where either side is the literal text "null" are removed together, and i
                // steps back so the pair shifted into slot i is checked next. Example: names
                // "x,null,y" with IDs "1,2,3" leave names x,y and IDs 1,3.
                if (idList[i] == "null" || nameList[i] == "null")
                {
                    nameList.RemoveAt(i);
                    idList.RemoveAt(i);
                    i = i - 1;
                }
            }

            return true;
        }

        /// <summary>
        /// 检查并构建.
        /// </summary>
        /// <param name="namesStr">names字符串.</param>
        /// <returns></returns>
        private bool CheckAndBulid(string namesStr, out List<string> nameList)
        {
            nameList = new List<string>();
            if (string.IsNullOrEmpty(namesStr))
                return false;

            // Uses the same trim and split as the paired overload but does no "null" filtering, so
            // a literal "null" name is kept.
            var names = namesStr.Trim().TrimEnd(',');
            nameList = names.Split(',').ToList();

            for (var i = 0; i < nameList.Count; i++)
            {
                if (string.IsNullOrEmpty(nameList[i]))
                    return false;
            }

            return true;
        }
        #endregion

        public int? IsExistTagRelation(int tagId, int tagableId, int type)
        {
            return _tagRelationRepository.IsExistTagRelation(tagId, tagableId, type);
        }

        public void UpdateTagRelation(int tagRelationId)
        {
            _tagRelationRepository.UpdateTagRelation(tagRelationId);
        }

        /// <summary>
        /// 根据Tag Id获取Tag名称.
        /// </summary>
        /// <param name="tagId">The tag id.</param>
        /// <returns></returns>
        public virtual string GetTagNameById(int tagId)
        {
            // ServerNewsService calls this for system tags, because hot blogs for those are looked
            // up by tag name rather than by ID and type.
            return _tagRepository.GetTagNameById(tagId);
        }

        /// <summary>
        /// Gets the system tag.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <returns></returns>
        public virtual List<TagContract> GetSystemTag(int count)
        {
            // ServerNewsService.GetSystemTag asks for four.
            return _tagRepository.GetSystemTag(count).ConvertToTagContract();
        }

        /// <summary>
        /// Adds the tag relations.
        /// </summary>
        /// <param name="relations">The relations.</param>
        /// <returns></returns>
        public virtual bool AddTagRelations(List<TagRelation> relations)
        {
            return _tagRelationRepository.AddTagRelations(relations);
        }

        /// <summary>
        /// 获取详细内容
        /// </summary>
        /// <param name="tagableId"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public TagRelation GetTagRelation(int tagableId, string content)
        {
            string tag;
            TagType tagType;
            // The default tag is chosen from the content, and AddTag returns its id; the relation
            // is built here but not saved. The name's trailing comma is trimmed as CheckAndBulid does.
            GetDefaultTag(content, out tag, out tagType);
            // UpdateTime is stamped with the local DateTime.Now when the relation is built, not
            // when a caller saves it; a null ID from AddTag makes .Value throw before any relation
            // exists.
            var tags = new TagRelation
                {
                    TagID = _tagRepository.AddTag(tag.TrimEnd(',')).Value,
                    TagableID = tagableId,
                    TagType = (int)tagType,
                    UpdateTime = DateTime.Now
                };
            return tags;
        }
    }
}

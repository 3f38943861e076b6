/*
 * A feed strategy whose content is the text given to its constructor, returned unchanged on every
 * call.
 */
using System;

namespace RenneDor.Dornevik.BusinessServices.feed
{
    public class TextFeedStrategy : IFeedStrategy
    {
        private readonly String text;
        public TextFeedStrategy(String text)
        {
            this.text = text;
        }
        public string GetFeedContent()
        {
            return text;
        }
    }
}

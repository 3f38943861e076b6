using System;

namespace RenneDor.Dornevik.Core.Validations
{
    /// <summary>
    /// 参数验证
    /// </summary>
    public static class ValidationUtility
    {
        /// <summary>
        /// obj 为 null 时抛出 ArgumentNullException
        /// </summary>
        public static void IsNullValidate(this object obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
        }
    }
}

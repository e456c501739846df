namespace PasswordPolicy.Algorithm
{
    /// <summary>
    /// 取得加密算法
    /// </summary>
    public class AlgorithmManager
    {
        /// <summary>
        /// ALG_CBC：用默认密钥版本的DES密钥(CBC模式)
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IAlgorithm GetAlgorithm(AlgorithmType type)
        {
            return PasswordUtility.GetInstance().GetDESAlgorithm("");
        }
    }
}

namespace PasswordPolicy.Algorithm
{
    /// <summary>
    /// 加密算法类型
    /// </summary>
    public enum AlgorithmType
    {
        ALG_CBC,
    }
}

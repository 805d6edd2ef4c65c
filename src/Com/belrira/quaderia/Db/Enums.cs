namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 运行环境：测试环境使用程序自带的PLC和RFID模拟工具
    /// </summary>
    public enum EmSysRunModel
    {
        开发环境,
        测试环境,
        生产环境
    }

    /// <summary>
    /// st_ykjl.state（入库一侧的名称）
    /// </summary>
    public enum YkjlState
    {
        /// <summary>已写入库PLC</summary>
        Init = 0,
        /// <summary>已入库</summary>
        Divide = 1,
        /// <summary>已退框</summary>
        Break = 5
    }

    /// <summary>
    /// st_ykjl.state（出库一侧的名称）
    /// </summary>
    public enum EmYkState
    {
        /// <summary>已入库，可出库装包</summary>
        Out = 1,
        /// <summary>已生成包装</summary>
        PackageDone = 3
    }

    /// <summary>
    /// st_packagedet.state
    /// </summary>
    public enum EmPackageDetState
    {
        /// <summary>初始</summary>
        Fresh = 0
    }

    /// <summary>
    /// st_packagedet.pkFlag
    /// </summary>
    public enum EmPkFlag
    {
        /// <summary>排空</summary>
        Pk = 1,
        /// <summary>包装</summary>
        Ck = 2
    }

    /// <summary>
    /// st_packagedet.opWeightType；配重算法使用中文名称，数值相同
    /// </summary>
    public enum EmOpWeightType
    {
        None = 0,
        Plus = 1,
        Decrease = 2,
        不匹重 = None,
        扣出去 = Plus,
        从剩余取出去 = Decrease
    }

    /// <summary>
    /// st_batch.state
    /// </summary>
    public enum EmBatchState
    {
        正在收 = 1,
        收购完成 = 2
    }

    public enum YesNo
    {
        No = 0,
        Yes = 1
    }

    /// <summary>
    /// 投味标识
    /// </summary>
    public enum TwFlag
    {
        Front = 1,
        Behind = 2,
        Middle = 3
    }

    /// <summary>
    /// 烟道入口位置状态
    /// </summary>
    public enum POSStatus
    {
        InFour = 4
    }
}

namespace Fennovel.BP.SmartBattery.Tools
{
    /// <summary>
    /// 带序号的一项 (Form_Chart: 日志文件的行号与该行内容)
    /// </summary>
    internal class IndexedLine<T1, T2>
    {
        public readonly T1 Index;
        public readonly T2 Line;

        public IndexedLine(T1 index, T2 line)
        {
            Index = index;
            Line = line;
        }
    }
}

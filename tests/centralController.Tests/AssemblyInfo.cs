using Xunit;

// 各测试共用 Monitor 的静态状态、同一 PLC 数据块文件与数据库，故不并行执行。
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/*
 * Bundles a list of machine nodes, which starts empty, with one separately held node that stays
 * null until set.
 */
using System.Collections.Generic;

namespace parkMonitor.entity
{
    /// <summary>
    /// 号牌机消息：所有号牌机节点，aNode为当前绑定的号牌
    /// </summary>
    public class NumberMachineMessage : AbstractMessage
    {
        public List<NumberMachineNode> data = new List<NumberMachineNode>();
        public NumberMachineNode aNode;
    }
}

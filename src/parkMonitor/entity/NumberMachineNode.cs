/*
 * Holds one plate-reading machine and its latest reading. Clone makes a shallow copy. Equality and
 * hashing use only ip and plate number, so nodes that differ in id, time or status still match in
 * lists and hash sets.
 */
using System;

namespace parkMonitor.entity
{
    /// <summary>
    /// 号牌机节点：设备ip、编号及其识别到的号牌
    /// </summary>
    public class NumberMachineNode : ICloneable
    {
        public string ip;
        public int id;
        public string LicenseNum;
        public string time;
        public EnumNumberMachineStatus status;

        public NumberMachineNode(string ip, int id, string LicenseNum, string time, int status)
        {
            SetLic(ip, id, LicenseNum, time, status);
        }

        public void SetLic(string ip, int id, string LicenseNum, string time, int status)
        {
            this.ip = ip;
            this.id = id;
            this.LicenseNum = LicenseNum;
            this.time = time;
            // The int is cast without a range check, so a status of 2 becomes an unnamed enum
            // value rather than an error.
            this.status = (EnumNumberMachineStatus)status;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// 同一号牌机识别到的同一号牌视为相同，不论识别时间
        /// </summary>
        public override bool Equals(object obj)
        {
            NumberMachineNode node = obj as NumberMachineNode;
            return node != null && node.ip == ip && node.LicenseNum == LicenseNum;
        }

        public override int GetHashCode()
        {
            return (ip + "|" + LicenseNum).GetHashCode();
        }
    }
}

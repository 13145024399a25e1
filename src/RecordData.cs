/*
 * Holds one test record: index, test time, gear, duration, current and resistance, with a one-line
 * text form for display or logging.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
namespace TORRERIX
{
    public class RecordData
    {
        /// <summary>
        /// 索引
        /// </summary>
        public int index { get; set; }

        /// <summary>
        /// 测试时间
        /// </summary>
        public string testTime { get; set; }

        /// <summary>
        /// 档位
        /// </summary>
        public int gear { get; set; }

        /// <summary>
        /// 测试时长
        /// </summary>
        public int duration { get; set; }

        /// <summary>
        /// 电流
        /// </summary>
        public float current { get; set; }

        /// <summary>
        /// 电阻值
        /// </summary>
        public string resistance { get; set; }

        public override string ToString()
        {
            // Duration gets an "ms" suffix and current is formatted to two decimals with the
            // current culture plus "A"; resistance is printed as its stored string.
            return $"Index: {index}, " +
            $"TestTime: {testTime}, " +
            $"Gear: {gear}, " +
            $"Duration: {duration}ms, " +
            $"Current: {current:F2}A, " +
            $"Resistance: {resistance}";
        }
    }
}

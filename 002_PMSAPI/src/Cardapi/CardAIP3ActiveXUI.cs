/*
 * Shares one static Cardaip3ActiveX reader core among every instance of this control, and each
 * instance keeps its own queue of scanned card JSON. The settings properties (Port, PortFlag,
 * BaudRate, RemoveDays, SingleInstance, DirectoryName) read and write straight through to that
 * shared core, so a value set on one instance is seen by all of them. Start hooks this instance's
 * handler to the core's scan event and starts the core if it is stopped. Each scan's JSON is then
 * enqueued, and GetCardInfo removes one entry per call. Dispose stops listening and, once the
 * instance count reaches zero, disposes the core and clears the static field so the next
 * constructor builds a new core.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using PMSAPI.ActiveX;
using Snail;
using Snail.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace PMSAPI.Cardapi
{
    /// <summary>
    /// 爱卡ip3读卡器证件扫描工具条UI - PC
    /// </summary>
    [ComSourceInterfaces(typeof(IEventsInterface))]
    [Guid("00123456-ABCD-EF00-0000-012345670002")]
    public class Cardaip3ActiveXUI : ObjectSafety
    {
        /// <summary>
        /// Shared reader core for all instances. The first constructor creates it and the Dispose
        /// that brings _instances to zero releases it.
        /// </summary>
        private static Cardaip3ActiveX Cardaip3;

        /// <summary>
        /// 共用读卡内核的控件数，最后一个控件释放时才释放读卡内核
        /// </summary>
        private static int _instances = 0;

        /// <summary>
        /// 状态: true 停止监听状态 false 正在监听
        /// </summary>
        private bool _isStoped = true;

        /// <summary>
        /// 证件(JSON)
        /// </summary>
        private Queue _queue = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Cardaip3ActiveXUI()
            : base()
        {
            // The defaults below are written to the shared core, so constructing a second control
            // resets Port to 1001, PortFlag to 0, RemoveDays to -2 and SingleInstance to true for
            // instances that already exist.
            if (Cardaip3 == null) Cardaip3 = new Cardaip3ActiveX();
            _instances++;
            this.Port = 1001;
            this.PortFlag = 0;
            this.RemoveDays = -2;
            this.SingleInstance = true;
        }

        /// <summary>
        /// Runs on whatever thread the core raises the event from, so it takes the same SyncRoot
        /// lock that GetCardInfo uses before touching the queue.
        /// </summary>
        private void Cardaip3_OnScanningIDCard(object sender, string json, object info)
        {
            lock (this.Queue.SyncRoot)
            {
                this.Queue.Enqueue(json);
            }
        }

        /// <summary>
        /// 通讯端口
        /// </summary>
        public int Port
        {
            get
            {
                return Cardaip3.Port;
            }
            set
            {
                Cardaip3.Port = value;
            }
        }

        /// <summary>
        /// 通讯方式: 0 COM口 1 USB口
        /// </summary>
        public uint PortFlag
        {
            get
            {
                return Cardaip3.PortFlag;
            }
            set
            {
                Cardaip3.PortFlag = value;
            }
        }

        /// <summary>
        /// 波特率
        /// </summary>
        public uint BaudRate
        {
            get
            {
                return Cardaip3.BaudRate;
            }
            set
            {
                Cardaip3.BaudRate = value;
            }
        }

        /// <summary>
        /// 自动清除过期图片（天数）: *.jpg *.jpeg *.bmp *.gif
        /// </summary>
        public int RemoveDays
        {
            get
            {
                return Cardaip3.RemoveDays;
            }
            set
            {
                Cardaip3.RemoveDays = value;
            }
        }

        /// <summary>
        /// 单例: true 新开启监听关闭以前的监听 false 不处理
        /// </summary>
        public bool SingleInstance
        {
            get
            {
                return Cardaip3.SingleInstance;
            }
            set
            {
                Cardaip3.SingleInstance = value;
            }
        }

        private static String _directoryName = "C:\\IMAGES\\";
        /// <summary>
        /// 目录名
        /// </summary>
        public String DirectoryName
        {
            get
            {
                return Cardaip3.DirectoryName;
            }
            set
            {
                Cardaip3.DirectoryName = value;
            }
        }

        /// <summary>
        /// 证件(JSON)
        /// </summary>
        public Queue Queue
        {
            get
            {
                // Created on first access, so the event handler and GetCardInfo always work on the
                // same queue object.
                if (_queue == null) _queue = new Queue();
                return _queue;
            }
        }

        /// <summary>
        /// Dispose 通知ActiveX被宿主移除
        /// </summary>
        override public void Dispose()
        {
            this.Stop();
            // The Disposed check keeps a repeated Dispose from counting twice. With two controls,
            // the first Dispose drops the count to 1 and leaves the core alive, and the second
            // drops it to 0 and releases it.
            if (!this.Disposed && --_instances == 0)
            {
                Cardaip3.Dispose();
                Cardaip3 = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// 开始监听
        /// </summary>
        public void Start()
        {
            // The _isStoped guard means repeated Start calls attach the handler only once, so each
            // scan is enqueued once.
            if (_isStoped)
            {
                _isStoped = false;
                // The core may already be running for another instance, in which case only the
                // handler is attached.
                if (Cardaip3.IsStoped) Cardaip3.Start();
                Cardaip3.OnScanningIDCard += Cardaip3_OnScanningIDCard;
            }
        }

        /// <summary>
        /// 停止监听
        /// </summary>
        public void Stop()
        {
            if (!_isStoped)
            {
                _isStoped = true;
                // The core is stopped if it is running, and the handler is then detached so later
                // scans no longer reach this instance's queue.
                if (!Cardaip3.IsStoped) Cardaip3.Stop();
                Cardaip3.OnScanningIDCard -= Cardaip3_OnScanningIDCard;
            }
        }

        /// <summary>
        /// 取得最新图片Base64文本
        /// </summary>
        /// <returns></returns>
        public virtual String GetCardImageBufferText()
        {
            return Cardaip3.GetCardImageBufferText();
        }

        /// <summary>
        /// 取得身份证信息
        /// </summary>
        /// <returns>身份证信息，无数据返回null</returns>
        public virtual String GetCardInfo()
        {
            lock (Queue.SyncRoot)
            {
                if (Queue.Count == 0) return null;
                // Appending string.Empty turns the dequeued object into a string. A null entry
                // comes back as an empty string, while an empty queue returns null.
                return Queue.Dequeue() + string.Empty;
            }
        }

        /// <summary>
        /// 取得版本
        /// </summary>
        /// <returns>版本</returns>
        public String GetVersion()
        {
            return "14.4.2402";
        }
    }
}

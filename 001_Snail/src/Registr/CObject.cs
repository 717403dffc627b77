using System;
using System.ServiceProcess;
using System.Reflection;
using System.Diagnostics;


namespace Snail.Registr
{
    public class CObject
    {
        /// <summary>
        /// Both fields are hidden from the debugger's variable windows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Entrance Entrance;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Object Obj;

        /// <summary>
        /// Neither argument is checked. With a null entrance, every call below fails into the error
        /// box, and with a null obj, Type throws.
        /// </summary>
        internal CObject(Entrance entrance, Object obj)
        {
            Obj = obj;
            Entrance = entrance;
        }

         
        /// <summary>
        /// Exec through Exec5 are fixed-arity forms of ExecMethod. A failure is shown in a modal
        /// message box and gives null, so a null result can mean either an error or a method that
        /// returned null.
        /// </summary>
        public Object Exec(string name)
        {
            try
            {
                return   ExecMethod(name);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("调用方法出错{Exec}：" + e.Message, "错误！", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return null;
        }

        public Object Exec1(string name, Object param1)
        {
            try
            {
                return ExecMethod(name, param1);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("调用方法出错{Exec1}：" + e.Message, "错误！", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return null;
        }

        public Object Exec2(string name, Object param1, Object param2)
        {
            try
            {
                return ExecMethod(name, param1, param2);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("调用方法出错{Exec2}：" + e.Message, "错误！", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return null;
        }

        public Object Exec3(string name, Object param1, Object param2, Object param3)
        {
            try
            {
                return ExecMethod(name, param1, param2, param3);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("调用方法出错{Exec3}：" + e.Message, "错误！", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return null;
        }

        public Object Exec4(string name, Object param1, Object param2, Object param3, Object param4)
        {
            try
            {
                return ExecMethod(name, param1, param2, param3, param4);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("调用方法出错{Exec4}：" + e.Message, "错误！", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return null;
        }

        public Object Exec5(string name, Object param1, Object param2, Object param3, Object param4, Object param5)
        {
            try
            {
                return ExecMethod(name, param1, param2, param3, param4, param5);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("调用方法出错{Exec5}：" + e.Message, "错误！", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return null;
        }


        public Object ExecMethod(string name, params Object[] args)
        {
            try
            {
                // A missing assembly name is reported before any reflection is tried. The
                // exception is caught just below, so callers never see it.
                if (string.IsNullOrEmpty(Entrance.AssemblyName))
                {
                    throw new Exception("请指定 DLL COM程序集文件(如：System.dll)。");

                }
          
                return Universal.InvokeMethod(Obj, name, args);
            }
            catch (Exception e)
            {
                // Every failure ends here instead of propagating, and the caller only receives
                // null.
                System.Windows.Forms.MessageBox.Show("调用方法出错{ExecMethod}：" + e.Message, "错误！", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return null;
        }


        public Object GetP(string name)
        {
            try
            {
                // This is the same empty-assembly-name check as in ExecMethod, with the same null
                // result on error.
                if (string.IsNullOrEmpty(Entrance.AssemblyName))
                {
                    throw new Exception("请指定 DLL COM程序集文件(如：System.dll)。");

                }

  
               return  Universal.GetPropertyValue(Obj, name);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("调用方法出错{GetP}：" + e.Message, "错误！", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return null;
        }


        public void SetP(string name, Object value)
        {
            try
            {
                // Errors are only shown in the box, so the caller cannot tell whether the value
                // was set.
                if (string.IsNullOrEmpty(Entrance.AssemblyName))
                {
                    throw new Exception("请指定 DLL COM程序集文件(如：System.dll)。");

                }

                Universal.SetPropertyValue(Obj, name, value);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("调用方法出错{SetP}：" + e.Message, "错误！", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

     

 
        public Type Type
        {
            get
            {
                // Gives the runtime type of the wrapped object, and throws NullReferenceException
                // if that object is null.
                return Obj.GetType();
            }
        }

 
    }



}

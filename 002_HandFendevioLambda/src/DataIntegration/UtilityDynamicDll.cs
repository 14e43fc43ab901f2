/*
 * Provides static reflection helpers that create objects from a loaded Assembly by type name and
 * reach their ShowDialog, methods, properties and events by name, so callers need no compile-time
 * reference to those types. Most helpers return null, None or nothing when given a null instance,
 * which turns calls made after a failed load into no-ops; a member name the type lacks makes them
 * throw instead. Other helpers unwrap and format exceptions into readable text.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;


namespace Hand.Fendevio.Lambda.DataIntegration
{
    public class UtilityDynamicDll
    {

        public static object CreateInstance(Assembly assembly_, string typeName_, object[] args_)
        {
            if (assembly_ == null)
            {
                return null;
            }

            // Returns null for a null assembly. Assembly.CreateInstance, with case-sensitive
            // matching, also returns null when no type has exactly that name, and the args pick
            // the constructor.
            return assembly_.CreateInstance(typeName_, false, BindingFlags.CreateInstance, null, args_, null, null);
        }

        public static DialogResult ShowDialog(object instance_, Form parentForm_)
        {
            if (instance_ == null)
            {
                return DialogResult.None;
            }

            // Looks up a ShowDialog method that accepts a Form and passes the parent form to it. A
            // null instance gives None, which callers treat as not confirmed.
            return (DialogResult)instance_.GetType().GetMethod("ShowDialog", new Type[] { typeof(Form) }).Invoke(instance_, new object[] { parentForm_});
        }

        /// <summary>
        /// メソッドを実行
        /// </summary>
        /// <param name="name_">任意メソッド名</param>
        /// <param name="args_">引数</param>
        /// <returns>任意メソッドの戻り値</returns>
        public static object InvokeMethod(object instance_, string name_, object[] args_)
        {
            if (instance_ == null || string.IsNullOrEmpty(name_))
            {
                return null;
            }

            // The lookup goes by name alone, so a name with more than one public overload throws
            // AmbiguousMatchException. Exceptions thrown inside the invoked method arrive wrapped
            // in TargetInvocationException, which GetCauseException unwraps.
            return instance_.GetType().GetMethod(name_).Invoke(instance_, args_);
        }

        public static object GetProperty(object instance_, string name_)
        {
            if (instance_ == null || string.IsNullOrEmpty(name_))
            {
                return null;
            }

            // A property name the type lacks makes the lookup return null, and the GetValue call
            // then throws.
            return instance_.GetType().GetProperty(name_).GetValue(instance_, null);
        }

        public static void SetProperty(object instance_, string name_, object value_)
        {
            // A null instance or an empty name returns without effect. Otherwise the value is
            // passed through Convert.ChangeType to the property's type, so a boxed bool becomes
            // bool, while a value that does not implement IConvertible, such as a dictionary,
            // passes only if it already has exactly that type.
            if (instance_ == null || string.IsNullOrEmpty(name_))
            {
                return;
            }

            // 取得したTypeオブジェクトからproperty（プロパティ）を取得
            PropertyInfo info = instance_.GetType().GetProperty(name_);

            // 任意のプロパティをセット
            info.SetValue(instance_, Convert.ChangeType(value_, info.PropertyType), null);
        }

        public static void AddEvent(object target_, string eventName_, object withMethod_, string methodName_)
        {
            // 実行可能なイベントの種類取る
            EventInfo eventInfo = target_.GetType().GetEvent(eventName_);
            // The handler is searched for only among non-public instance methods of withMethod_
            // and is bound to that object. A missing event or method makes this call throw.
            eventInfo.AddEventHandler(target_, Delegate.CreateDelegate(eventInfo.EventHandlerType, withMethod_, withMethod_.GetType().GetMethod(methodName_, BindingFlags.Instance | BindingFlags.NonPublic)));
        }

        public static Exception GetCauseException(Exception ex_)
        {
            if (ex_ is TargetInvocationException)
            {
                // Recurses through nested wrappers, so a TargetInvocationException around another
                // one around an IOException returns the IOException. A wrapper with no inner
                // exception returns null.
                return GetCauseException(ex_.InnerException);
            }
            return ex_;
        }

        /// <summary>
        /// 例外発生時、Message～StackTrace～Source等の情報を文字列化して返す。
        /// </summary>
        /// <param name="ex_">例外</param>
        /// <returns>発生した例外に関する詳細情報を文字列化した値</returns>
        public static string GetExceptionDetailString(Exception ex_)
        {
            // The layout is the outer message, a separator, the details of the immediate inner
            // exception with its own separator, and then the details of the outer exception.
            // Deeper inner exceptions are left out, and a null exception gives an empty string.
            StringBuilder sb = new StringBuilder();

            if (ex_ != null)
            {
                sb.Append(ex_.Message);
                sb.Append("\r\n\r\n\r\n\r\n--------------------------------------------\r\n\r\n");
                GetInnerExceptionDetailString(ex_.InnerException, sb);
                GetDetailString(ex_, sb);
            }

            return sb.ToString();
        }

        private static void GetInnerExceptionDetailString(Exception ex_, StringBuilder sb_)
        {
            if (ex_ != null && sb_ != null)
            {
                GetDetailString(ex_, sb_);
                sb_.Append("\r\n\r\n--------------------------------------------\r\n\r\n");
            }
        }

        private static void GetDetailString(Exception ex_, StringBuilder sb_)
        {
            if (ex_ != null && sb_ != null)
            {

                sb_.Append("【Message】\r\n     ");
                sb_.Append(ex_.Message);
                sb_.Append("\r\n");

                sb_.Append("【Exception】\r\n     ");
                sb_.Append(ex_.GetType().Name);
                sb_.Append("\r\n");

                if (ex_.StackTrace != null)
                {
                    sb_.Append("【StackTrace】\r\n  ");
                    // Puts a line break and an indent before each 場所 marker, so every frame starts
                    // on its own line.
                    sb_.Append(ex_.StackTrace.Replace("場所", "\r\n  場所"));
                    sb_.Append("\r\n");
                }
                sb_.Append("【Source】\r\n     ");
                sb_.Append(ex_.Source);
            }
        }
    }
}

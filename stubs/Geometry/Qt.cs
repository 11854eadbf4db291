// Stand-in for the Qt library the module is built against: the progress dialog, the application
// and its window, and the value types QString, QChar and QColor.
using System.Runtime.InteropServices;

/// <summary>The dialog's maximum and its current value.</summary>
internal struct QProgressDialog
{
    internal int Maximum;
    internal int Value;
}

internal unsafe struct QWidget
{
    internal int WinId;
}

internal unsafe struct QApplication
{
    internal QWidget* ActiveWindow;
}

internal unsafe partial class Module1
{
    /// <summary>The import slot of the application object; it holds null until an application runs.</summary>
    internal static readonly QApplication** __imp_qApp = NewApplicationSlot();

    internal static readonly sbyte* QtVerificationData = (sbyte*)Marshal.StringToHGlobalAnsi("version=4.8.0\ndebug=false\n");

    private static QApplication** NewApplicationSlot()
    {
        QApplication** slot = (QApplication**)Marshal.AllocHGlobal(sizeof(QApplication*));
        *slot = null;
        return slot;
    }

    internal static void SetProgressValue(QProgressDialog* dialog, int maximum)
    {
        dialog->Maximum = maximum;
    }

    internal static void SetProgressPosition(QProgressDialog* dialog, int value)
    {
        dialog->Value = value;
    }

    internal static QWidget* GetApplicationWidget(QApplication* application)
    {
        return application == null ? null : application->ActiveWindow;
    }

    internal static int GetWidgetHandle(QWidget* widget)
    {
        return widget->WinId;
    }

    /// <summary>
    /// A QString holds a pointer to its data: the length, then the UTF-16 characters.
    /// </summary>
    internal static bool IsStringEmpty(QString* s)
    {
        return *(int**)s == null || GetStringLength(s) == 0;
    }

    internal static char* GetFirstChar(QString* s)
    {
        return (char*)(*(int**)s + 1);
    }

    internal static int GetStringLength(QString* s)
    {
        return **(int**)s;
    }

    internal static void CopyString(QString* target, QString* source)
    {
        if (target == source)
        {
            return;
        }
        DisposeString(target);
        int* data = *(int**)source;
        if (data != null)
        {
            int bytes = sizeof(int) + *data * sizeof(char);
            int* copy = (int*)AllocateMemory((uint)bytes);
            System.Buffer.MemoryCopy(data, copy, bytes, bytes);
            *(int**)target = copy;
        }
    }

    internal static void DisposeString(QString* target)
    {
        delete(*(int**)target);
        *(int**)target = null;
    }

    internal static void CopyChar(QChar* target, QChar* source)
    {
        *(char*)target = *(char*)source;
    }

    internal static void CopyColor(QColor* target, QColor* source)
    {
        *(long*)target = *(long*)source;
    }
}

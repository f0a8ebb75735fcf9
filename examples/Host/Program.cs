// The example host: does the host program's part. It creates an account and a menu, loads the plug-in through
// AppPlugin and shows its window; with the argument "start" it also starts a run.
using System;
using System.Linq;
using System.Windows.Forms;
using Obsalin;

public class Menu
{
    public void ShellFiles(Account account, string count) => Console.WriteLine($"ShellFiles {account.Code}{account.Id}: {count}");
}

public static class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        var plugin = new AppPlugin(new Account { Id = 1, Code = "DEMO", IsOwner = true }, new Menu());
        Console.WriteLine(plugin.Name());
        var window = plugin.PluginForm();
        if (args.Contains("start"))
            window.Shown += async (s, e) => await plugin.Start();
        Application.Run(window);
    }
}

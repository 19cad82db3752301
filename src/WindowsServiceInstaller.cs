/*
 * Registers the program as a Windows service that starts automatically, runs under LocalSystem and
 * depends on one other service, and starts it as soon as installation finishes.
 * InitializeComponent builds both installers and wires the AfterInstall handler, and the
 * constructor then replaces the service name set there with PrinterConfig.AppName.
 */
using System.Collections.Generic;

using System.ServiceProcess;
using System.ComponentModel;
using System.Configuration.Install;

#pragma warning disable 0167
#pragma warning disable 0162
#pragma warning disable 0219

[RunInstaller(true)]
public sealed class WindowsServiceInstaller : Installer
{
    private IContainer components;
    private ServiceProcessInstaller ServiceProcessInstaller1;
    public ServiceInstaller ServiceInstallerPart;

    public WindowsServiceInstaller()
    {
        InitializeComponent();

        // Runs after InitializeComponent, so this name replaces the one from StringTable, and
        // AfterInstall starts the service under this final name.
        ServiceInstallerPart.ServiceName = PrinterConfig.AppName;
    }

    private void serviceInstaller1_AfterInstall(object sender, InstallEventArgs e)
    {
        using (var controller = new ServiceController(ServiceInstallerPart.ServiceName))
        {
            // Start sends the start request without waiting for the service to reach the running
            // state.
            controller.Start();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.ServiceProcessInstaller1 = new ServiceProcessInstaller();
        this.ServiceInstallerPart = new ServiceInstaller();

        // 
        // serviceProcessInstaller1
        //

        this.ServiceProcessInstaller1.Account = ServiceAccount.LocalSystem;
        this.ServiceProcessInstaller1.Password = null;
        this.ServiceProcessInstaller1.Username = null;

        // 
        // serviceInstaller1
        //

        // 서비스 프로세스는 시스템 해당 계정을 사용하여 실행 중입니다.
        this.ServiceInstallerPart.ServiceName = StringTable.Get(655404311);

        // windows 서비스 이름을 사용하여 구분 하므로 반드시 서비스명과  ServiceName과 동일해야함
    
        this.ServiceInstallerPart.ServicesDependedOn = new string[] { StringTable.Get(655408649) };
        this.ServiceInstallerPart.StartType = ServiceStartMode.Automatic;
        this.ServiceInstallerPart.AfterInstall += new InstallEventHandler(this.serviceInstaller1_AfterInstall);
        this.Installers.AddRange(new Installer[] { this.ServiceProcessInstaller1, this.ServiceInstallerPart });
    }
}

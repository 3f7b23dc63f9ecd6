# talsaTo deployment wizard, started hidden by DeployWizardLauncher.exe from the install root.
# Exits 0 when the user goes on with the deployment, 1 when it is declined.
param(
    [Parameter(Mandatory = $true)][string]$InstallRoot,
    [switch]$Mandatory
)

Add-Type -AssemblyName System.Windows.Forms
# A mandatory deployment cannot be declined, so it offers OK alone.
$buttons = if ($Mandatory) { 'OK' } else { 'OKCancel' }
$answer = [System.Windows.Forms.MessageBox]::Show("Deploy talsaTo to $InstallRoot?", 'talsaTo Setup', $buttons, 'Question')
if ($answer -eq 'OK') { exit 0 }
exit 1

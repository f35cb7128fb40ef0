using Xunit;

// Die Tests teilen statische Zustände (Form1.eth, Program.myForm) und den Port 10001 des LAN-Modul-Ersatzes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

#!/bin/sh
# Every test: first with the CUPS queues, then those marked NoPrinter with no scheduler to ask.
set -e
cd "$(dirname "$0")"
xvfb-run -a dotnet test --filter "Category!=NoPrinter"
CUPS_SERVER=/run/no-cups.sock xvfb-run -a dotnet test --no-build --filter "Category=NoPrinter"

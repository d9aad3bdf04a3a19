// Stand-in for the Socket.IO server that drives SocketIoDemo, not that server.
// Each line typed on standard input, `event [payload]`, is emitted to every connected client.
const io = require('socket.io')(3000);
io.on('connection', (socket) => console.log('client connected: ' + socket.id));
require('readline').createInterface({ input: process.stdin }).on('line', (line) => {
    const match = line.trim().match(/^(\S+)(?:\s+(.*))?$/);
    if (!match) return;
    if (match[2] === undefined) io.emit(match[1]);
    else io.emit(match[1], match[2]);
});

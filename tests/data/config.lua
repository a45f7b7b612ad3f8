-- Settings read by Lua_RALLEZO.copyFields, functions it calls, and the log table debug() prints.
speed = 12
ratio = 0.5
title = "runner"
open = 1
lives = 0
lanes = {3, 1, 2}
lua_log_Debug = {"start", boot = "ok"}
function add(a, b) return a + b end
function set_title(t) title = t end
function clear_log() lua_log_Debug = {} end
